/*
 * Shows a consent screen once. Awake jumps straight to the Sponsor scene when the GDPR preference
 * is 1, and Ok saves that flag, reveals the transition object and loads Sponsor after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GDPR : MonoBehaviour
{
    public GameObject TransizioneAppari;

    public void Awake()
    {
        if (PlayerPrefs.GetInt("GDPR") == 1)
        {
            SceneManager.LoadScene("Sponsor");
        }
    }


    public void Ok()
    {
        if (PlayerPrefs.GetInt("GDPR") == 0)
        {
            PlayerPrefs.SetInt("GDPR", 1);
        }

        TransizioneAppari.SetActive(true);

        StartCoroutine("AspettaOk");

    }


    IEnumerator AspettaOk()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("Sponsor");
    }

    /// <summary>
    /// Opens an external policy page in the system browser.
    /// </summary>
    public void Dettagli()
    {
        Application.OpenURL("https://policies.google.com/technologies/partner-sites?hl=it");
    }

}
