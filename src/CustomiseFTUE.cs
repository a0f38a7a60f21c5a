using UnityEngine;

public class CustomiseFTUE : MonoBehaviour
{
    [SerializeField] public Transform m_buttonHolder;
    [SerializeField] public Transform m_hand;

    /// <summary>
    /// Init
    /// This collects the original button dimensions and instantiates a replica of that so that
    /// the player see and it can be animated similar to the running sun
    /// </summary>
    /// <param name="buttonObject">reference to the object that should be followed</param>
    /// <param name="ftueObject">the actual FTUE object being used as the replica disconnects it from the invoker</param>
    public void Init(GameObject buttonObject,GameObject ftueObject)
    {
        //From https://answers.unity.com/questions/1406260/converting-an-uibuttons-rectransform-rect-to-world.html 
        var ourRectTransform = buttonObject.GetComponent<RectTransform>();
        // World position is used so the copy lines up even under a different parent.
        var pos = ourRectTransform.position;

        // The copy is placed in the hint's holder so it draws above the hint overlay and stays
        // pressable.
        var newButton = Instantiate(buttonObject, m_buttonHolder.transform, false);
        var newRectTransform = newButton.GetComponent<RectTransform>();
        newRectTransform.position = pos;
        
        // The source rect size is copied because the copy's anchors under the holder may differ
        // from the source's.
        newRectTransform.sizeDelta = ourRectTransform.rect.size;

        var button = newButton.GetComponent<CustomiseButton>();
        // The copy's CustomiseButton gets a reference to the whole hint, so pressing it destroys
        // the overlay.
        button.SetFTUEObject(ftueObject);

        //Put the hand on top of the button
        m_hand.position = ourRectTransform.position;

    }
    
    
    
    
}
