using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FadeText : MonoBehaviour
{
    public Text txt;
    Color cc;
    // Use this for initialization
    void Start()
    {
        txt = this.gameObject.GetComponent<Text>();
        // Fades the text to fully transparent over 3 seconds, ignoring time scale.
        txt.CrossFadeAlpha(0.0f, 3f, true);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
