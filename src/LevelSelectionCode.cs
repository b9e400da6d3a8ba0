/*
 * Each frame shows exactly one of five level objects, chosen by the saved PlayerPrefs "Level"
 * value 1 to 5, and sets the global audio volume to full. Any other value, including the 0 that
 * GetInt returns for an unset key, leaves the objects and the volume untouched.
 */
using UnityEngine;

public class levelSelectionCode : MonoBehaviour
{
    public GameObject Lev1;
    public GameObject Lev2;
    public GameObject Lev3;
    public GameObject Lev4;
    public GameObject Lev5;

    private void Start()
    {
    }

    private void Update()
    {
        // Example: Level 3 activates Lev3 and deactivates Lev1, Lev2, Lev4 and Lev5. Because this
        // runs in Update, a new saved value takes effect on the next frame. Any change other code
        // makes to these objects or to the volume is overridden every frame.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            AudioListener.volume = 1f;
            this.Lev1.gameObject.SetActive(true);
            this.Lev2.gameObject.SetActive(false);
            this.Lev3.gameObject.SetActive(false);
            this.Lev4.gameObject.SetActive(false);
            this.Lev5.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            AudioListener.volume = 1f;
            this.Lev1.gameObject.SetActive(false);
            this.Lev2.gameObject.SetActive(true);
            this.Lev3.gameObject.SetActive(false);
            this.Lev4.gameObject.SetActive(false);
            this.Lev5.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            AudioListener.volume = 1f;
            this.Lev1.gameObject.SetActive(false);
            this.Lev2.gameObject.SetActive(false);
            this.Lev3.gameObject.SetActive(true);
            this.Lev4.gameObject.SetActive(false);
            this.Lev5.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            AudioListener.volume = 1f;
            this.Lev1.gameObject.SetActive(false);
            this.Lev2.gameObject.SetActive(false);
            this.Lev3.gameObject.SetActive(false);
            this.Lev4.gameObject.SetActive(true);
            this.Lev5.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            AudioListener.volume = 1f;
            this.Lev1.gameObject.SetActive(false);
            this.Lev2.gameObject.SetActive(false);
            this.Lev3.gameObject.SetActive(false);
            this.Lev4.gameObject.SetActive(false);
            this.Lev5.gameObject.SetActive(true);
        }
    }
}
