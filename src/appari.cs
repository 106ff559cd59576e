using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Banner or button that fades: while attiva is set it fades in to full alpha; otherwise it fades
/// out, then this component turns itself off.
/// </summary>
public class appari : MonoBehaviour
{
    public bool attiva;

    void Update()
    {
        if (attiva == true)
        {
            if (GetComponent<Graphic>().color.a < 1)
            {
                GetComponent<Graphic>().color += new Color(0, 0, 0, 2 * Time.deltaTime);
            }
        }
        else if (GetComponent<Graphic>().color.a > 0)
        {
            GetComponent<Graphic>().color += new Color(0, 0, 0, -2 * Time.deltaTime);
        }
        else
        {
            this.enabled = false;
        }
    }
}
