using UnityEngine;
using TMPro;
// not used 
public class ColorChange : MonoBehaviour
{
    /// <summary>
    /// Shared material assets; changing their colour recolours every renderer that uses them.
    /// </summary>
    public Material REDobj;
    public Material BLUEobj;

    // Store the keycodes that change color
    public KeyCode changeColorPrimary;
    public KeyCode changeColorSecondary;

    /// <summary>
    /// Forces a known starting colour on both materials.
    /// </summary>
    void Start(){
        REDobj.color = Color.red;
        BLUEobj.color = Color.blue;
    }

    /// <summary>
    /// GetKey is true every frame the key is held, so holding a key keeps applying the swap.
    /// </summary>
    void Update()
    {
        // toggles the color of a ball between red and blue
        // also toggles the color of the bar on the head of the enemy
        if(Input.GetKey(changeColorPrimary))
        {
            if (BLUEobj.color == Color.blue)
            {
                BLUEobj.color = Color.red;
            }
            else
            {
                REDobj.color = Color.red;
            }
        }

        // After the early return, blue is written only when REDobj is already not red.
        if(Input.GetKey(changeColorSecondary))
        {
            if (REDobj.color == Color.red)
            {
                REDobj.color = Color.blue;
                return;
            }
            BLUEobj.color = Color.blue;
        }
    }
}
