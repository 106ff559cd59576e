/*
 * Shows or hides a UI text. While attiva is true the lampeggio component runs; when attiva is
 * false, lampeggio is switched off, the text fades out, and then this component disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompariTesto : MonoBehaviour
{
    public bool attiva;

    void Start()
    {
        transform.position = new Vector3(Screen.width / 2, transform.position.y, 0);
    }
    void Update()
    {
        if (attiva == true)
        {
            if (GetComponent<lampeggio>().enabled == false)
            {
                GetComponent<lampeggio>().enabled = true;
            }
        }
        else if (GetComponent<lampeggio>().enabled == true)
        {
            GetComponent<lampeggio>().enabled = false;
        }
        else if (GetComponent<Text>().color.a > 0)
        {
            GetComponent<Text>().color += new Color(0, 0, 0, -2 * Time.deltaTime);
        }
        else
        {
            this.enabled = false;
        }
    }
}
