using UnityEngine;

/// <summary>
/// Darkens the table: once attiva is set, the alpha of its sprite rises to about one half.
/// </summary>
public class Scurisci : MonoBehaviour
{
    public bool attiva;

    void Update()
    {
        if (attiva == true && GetComponent<SpriteRenderer>().color.a < 0.5f)
        {
            GetComponent<SpriteRenderer>().color += new Color(0, 0, 0, Time.deltaTime);
        }
    }
}
