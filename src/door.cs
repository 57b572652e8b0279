using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// The door needs both components, which Start fetches, and the Animation must hold a clip named
/// "door".
/// </summary>
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Animation))]

public class door : MonoBehaviour {

    [Header("#Monitoring")]
    public bool opened = true; // door opened or not

    [Header("#Audio")]
    public AudioClip open_sound;
    public AudioClip close_sound;

    private AudioSource audio_source;
    private Animation anim;
    private float timer; // door wait timer
    public bool on_trigger; //// player on trigger or not

	void Start () {
        audio_source = GetComponent<AudioSource>();
        anim = GetComponent<Animation>();
	}
	
	void Update () {
        if (on_trigger)
        {
            // F is ignored until the previous open or close has finished playing.
            if (timer <= 0f) // if wait time is finished
            {
                if (Input.GetKeyDown(KeyCode.F))
                {
                    opened = !opened; // toggle the door

                    // One clip serves both ways: opening plays it forward from 0, closing plays it
                    // backward from its end.
                    if (opened)
                    {
                        audio_source.PlayOneShot(open_sound);
                        anim["door"].time = 0.0f;
                        anim["door"].speed = 1f;
                        anim.Play("door");
                    }
                    else
                    {
                        audio_source.PlayOneShot(close_sound);
                        anim["door"].time = anim["door"].length;
                        anim["door"].speed = -1f;
                        anim.Play("door");
                    }

                    // Blocks toggling again for one clip length; the countdown only runs while the
                    // player stays in the trigger.
                    timer = anim["door"].length; // wait time is equal to door animation clip lenght
                }
            }
            else
            {
                timer -= Time.deltaTime; 
            }
        }
	}

    // check if player on trigger
    void OnTriggerEnter(Collider Col)
    {
        // Only the Player tag sets or clears the flag, so other colliders never show the prompt.
        if (Col.tag == "Player")
        {
            on_trigger = true;
        }
    }

    void OnTriggerExit(Collider Col)
    {
        if (Col.tag == "Player")
        {
            on_trigger = false;
        }
    }

    // show label
    void OnGUI()
    {
        if (on_trigger)
        {
            // Shows a 150 by 30 key hint centred horizontally, 100 pixels above the bottom edge.
            GUI.Label(new Rect((Screen.width / 2) - 75, Screen.height -100, 150, 30), "-F-");
        }
    }

}
