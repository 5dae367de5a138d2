/*
 * Plays this object's Animator Click trigger when a button calls BtnClick.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour
{
    public void BtnClick()
    {
        GetComponent<Animator>().SetTrigger("Click");
    }
}
