/*
 * Keeps one AudioManager as the shared instance and plays named sounds through it. The first one
 * to wake gives each Sound its own AudioSource, and any later copy destroys itself. Start picks
 * the music from the active scene's build index, stopping the other tracks and playing one. Play
 * and Stop look a sound up by name, log a warning when nothing matches, and otherwise act on that
 * sound's AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    public static AudioManager instance;

    private void Awake()
    {
        if (instance == null)
            instance = this;
        else
        {
            // A second manager removes its whole GameObject and returns before adding any
            // AudioSources, so only the first manager's sounds exist.
            Destroy(gameObject);
            return;
        }

        foreach (Sound sound in sounds)
        {
            // Each Sound gets a separate AudioSource on this GameObject, so several sounds can
            // play at once and each can be stopped alone.
            sound.source = gameObject.AddComponent<AudioSource>();
            sound.source.clip = sound.clip;     //associate which clip to which source;
            sound.source.loop = sound.loop;
            
        }
    }

    void Start()
    {
        int sceneIndex = SceneManager.GetActiveScene().buildIndex;

        if (sceneIndex == 0)
        {
            Stop("StandUpMusic");
            Stop("PacmanMusic");
            Stop("TetrisMusic");
            Stop("OtherMenu");
            Play("MainMenu");
        }
        else
        {
            // Indices 1, 2 and 18 to 20 use OtherMenu; any index outside every branch, such as 21,
            // leaves the music unchanged.
            if (sceneIndex == 1 || sceneIndex == 2 || sceneIndex == 18 || sceneIndex == 19 || sceneIndex == 20)
            {
                Stop("StandUpMusic");
                Stop("PacmanMusic");
                Stop("TetrisMusic");
                Stop("MainMenu");
                Play("OtherMenu");
            }
            else if (sceneIndex >= 3 && sceneIndex <= 7)
            {
                Stop("PacmanMusic");
                Stop("TetrisMusic");
                Stop("MainMenu");
                Stop("OtherMenu");
                Play("StandUpMusic");
            }
            else if (sceneIndex >= 8 && sceneIndex <= 12)
            {
                Stop("StandUpMusic");
                Stop("TetrisMusic");
                Stop("MainMenu");
                Stop("OtherMenu");
                Play("PacmanMusic");
            }
            else if (sceneIndex >= 13 && sceneIndex <= 17)
            {
                Stop("StandUpMusic");
                Stop("PacmanMusic");
                Stop("MainMenu");
                Stop("OtherMenu");
                Play("TetrisMusic");
            }
        }
    }

    public void Play (string name)
    {
        // Array.Find returns the first element whose name matches, or null when none does.
        Sound sound = System.Array.Find(sounds, s => s.name == name);   //find sound on array with correct name

        if(sound == null)
        {
            Debug.LogWarning("Sound: " + name + " not found!");
            return;
        }

        // Volume and pitch are copied on every Play, so changing them on the Sound takes effect at
        // the next Play.
        sound.source.volume = sound.volume;
        sound.source.pitch = sound.pitch;
        sound.source.Play();
    }

    public void Stop (string name)
    {
        Sound sound = System.Array.Find(sounds, s => s.name == name);   //find sound on array with correct name

        if (sound == null)
        {
            Debug.LogWarning("Sound: " + name + " not found!");
            return;
        }

        sound.source.Stop();
    }
}
