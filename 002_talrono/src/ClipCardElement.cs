/*
 * A PackElement subclass that exposes head and body images and masks; its overrides only call the
 * base class, and the context-menu method is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClipCardElement : PackElement {
    public Image headimg;
    public Image bodyimg;
    public Image headmask;
    public Image bodymask;

    public override void onCreated(float r)
    {
        
  
        base.onCreated(r);
        
    }

    public override void resetView(bool isNumberChange)
    {
        
        base.resetView(isNumberChange);
       
        
    }

    [ContextMenu("logpos")]
    public void logpos() { 

    }

}
