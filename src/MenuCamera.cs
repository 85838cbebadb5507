/*
 * Moves the menu camera toward the view chosen by the menu buttons. A button sets CurrentState,
 * and each frame Update moves the position and rotation a fixed share of the way to that state's
 * target. An empty state leaves the camera still.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour {

	//Target Positions
	public Transform PlayClickPosition;
	public Transform OptionsClickPosition;
	public Transform DefaultPosition;
    public Transform DefaultLookAt;
    // Rotation For Default Position Change
    Quaternion lookRot;

	//Menu UI 
    public GameObject BackButton1;
    public GameObject BackButton2;

	//Current Non Default State 
	public string CurrentState = string.Empty;

	void Start(){
		
	}
	
	// Update is called once per frame
	void Update () {

		if(CurrentState == "Play")
		{
			// Each frame covers 5% of the remaining gap, so the camera slows as it nears a point 2
			// units back from PlayClickPosition along its forward.
			gameObject.transform.position = Vector3.Slerp(gameObject.transform.position,PlayClickPosition.position - PlayClickPosition.forward * 2,.05f);
			Quaternion targetRot = Quaternion.LookRotation(PlayClickPosition.position - gameObject.transform.position);
			gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation,targetRot,.05f);
		}

        if (CurrentState == "Options")
        {
            // The Options view stands 5 units back and turns with Lerp instead of Slerp.
            gameObject.transform.position = Vector3.Slerp(gameObject.transform.position, OptionsClickPosition.position - OptionsClickPosition.forward * 5, .05f);
            Quaternion targetRot = Quaternion.LookRotation(OptionsClickPosition.position - gameObject.transform.position);
            gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, targetRot, .05f);
        }

        if (CurrentState == "Default")
        {
            gameObject.transform.position = Vector3.Slerp(gameObject.transform.position, DefaultPosition.position, .05f);
            // When 3 units or more away, the camera faces the point it is travelling to; once
            // closer, it turns to the direction opposite DefaultLookAt's world position.
            if ((gameObject.transform.position - DefaultPosition.transform.position).magnitude >= 3f)
            {
                lookRot = Quaternion.LookRotation(DefaultPosition.transform.position - gameObject.transform.position);
            }
            else
            {
                lookRot = Quaternion.LookRotation(-DefaultLookAt.transform.position);
            }
            
            // Turning here uses 3% per frame, slower than the 5% used for the move.
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, lookRot, .03f);
        }
    }

	public void PlayButtonClicked()
	{
        BackButton1.SetActive(true);
		CurrentState = "Play";
	}

	/// <summary>
	/// Both back buttons hide, because either of the other views could be the one being left.
	/// </summary>
	public void DefaultPositionButtonClicked()
	{
        BackButton1.SetActive(false);
        BackButton2.SetActive(false);
        CurrentState = "Default";
	}

    public void OptionsButtonClicked()
    {
        BackButton2.SetActive(true);
        CurrentState = "Options";
    }
    
    
}
