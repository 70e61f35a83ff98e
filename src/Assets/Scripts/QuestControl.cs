using UnityEngine;

/// <summary>
/// Starts the quest conversation when the player enters, unless this level's quest is solved or the
/// player is already past it.
/// </summary>
public class QuestControl : MonoBehaviour
{
    void Awake()
    {
        transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        // Kill this immediately if solved
        if ((GameManager.Instance.currentLevel == "Castle" && GameManager.Instance.questCastleSolved) ||
            (GameManager.Instance.currentLevel == "Cave" && GameManager.Instance.questCaveSolved))
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider triggered)
    {
        // Castle is walked toward +x and Cave toward -x, so a player beyond the trigger skips it;
        // other levels fall through to the layer check.
        if ((GameManager.Instance.currentLevel == "Castle" && GameManager.Instance.playerCurrentPosition.x > transform.position.x) ||
            (GameManager.Instance.currentLevel == "Cave" && GameManager.Instance.playerCurrentPosition.x < transform.position.x))
        {
            // Player has already progressed past this point
            return;
        }
        else if (triggered.gameObject.layer == 10) // Only bump into the player layer
        {
            // Needs both layer 10 and the Player tag.
            if (triggered.gameObject.tag == "Player")
            {
                // Hide buttons
                GameManager.Instance.HideButtonsForConversation();
                // De-activate all the controls since PC has no need to move while conversation is going on
                GameManager.Instance.DeActivateControls();
                // Start the quest conversation
                GameManager.Instance.StartConversationQuest();
            }
        }
    }

    public void DestroyQuestTrigger()
    {
        Destroy(gameObject);
    }
}
