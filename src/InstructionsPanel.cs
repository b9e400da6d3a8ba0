/*
 * After the Player enters this trigger, shows a hint panel for about 2 seconds, then hides it and
 * disables the trigger's box collider.
 */
using UnityEngine;

public class InstructionsPanel : MonoBehaviour
{
    public TweenPosition InstructionPanel;

    public bool Instructions;

    public UILabel InstructionText;

    public float Timer = 2f;

    private void Start()
    {
        Instructions = false;
        InstructionPanel.PlayReverse();
    }

    private void Update()
    {
        if (Instructions)
        {

            // While the countdown runs, the forward tween and the text are set again every frame.
            if (Timer > 0)
            {
                Timer -= Time.deltaTime;
                InstructionPanel.PlayForward();
                InstructionText.text = "Attach Your Tractor With Point In Reverse";
            }
            // After expiry this runs every frame, replaying the reverse tween on a panel that is
            // already hidden.
            if (Timer < 0)
            {
                InstructionPanel.PlayReverse();
                GetComponent<BoxCollider>().enabled = false;
            }

        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Instructions = true;
        }
    }
}
