/*
 * Every frame, copies which controller drives this character into the Animator bool NPCActivated:
 * true when OurAI is enabled and ThirdPersonCharacter is not, false in the reverse case.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class CheckStatus : MonoBehaviour
{

    private bool NPCActivated = true;
    private Animator m_Animator;

	// Use this for initialization
	void Start () 
    {
        m_Animator = gameObject.GetComponent<Animator>();

    }
	
	// Update is called once per frame
	void Update ()
    {

        // When both components are enabled or both are disabled, neither branch runs and the
        // previous value stays.
        if (!gameObject.GetComponent<ThirdPersonCharacter>().enabled && gameObject.GetComponent<OurAI>().enabled)
        {
            NPCActivated = true;
        }

        else if (gameObject.GetComponent<ThirdPersonCharacter>().enabled && !gameObject.GetComponent<OurAI>().enabled)
        {
            NPCActivated = false;
        }


        UpdateAnimation();
	}

    void UpdateAnimation ()
    {
        m_Animator.SetBool("NPCActivated", NPCActivated);
    }
}
