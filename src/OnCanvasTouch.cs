/*
 * Counts each call to onBtnTouch in a per-instance counter that starts at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnCanvasTouch : MonoBehaviour {

    int count;
    TextEditor text;
    
    public void onBtnTouch()
    {        
        count += 1;
        switch (count)
        {
           case 1:
               break;
           case 2:
               break;
        }
    }
   
   
}
