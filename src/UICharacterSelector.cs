/*
 * Puts the name of whichever child UICenterOnChild centers into the label, and listens to its
 * events only while enabled.
 */
using UnityEngine;

public class UICharacterSelector : MonoBehaviour
{
    public UICenterOnChild centerOnChild;
    public UILabel label;

	void OnEnable()
    {
        centerOnChild.onCenter += OnCenter;
        centerOnChild.onFinished += OnFinished;
	}

    void OnDisable()
    {
        centerOnChild.onCenter -= OnCenter;
        centerOnChild.onFinished -= OnFinished;
    }
    void OnCenter(GameObject centeredObject)
    {
        print("YAY");
        print(centeredObject.name);
        // The GameObject's own name is the displayed text, so renaming the object changes what the
        // player sees.
        label.text = centeredObject.name;
    }

    void OnFinished()
    {
        print("FINISHED");
    }

}
