using UnityEngine;

public class SoundManager : Singleton<SoundManager> {
    //音效 (set on the scene object, as GameManager's iconSprite is; PlayAudio looks them up by name)
    public AudioClip[] audioClips = new AudioClip[0];
    private AudioSource audioSource;

    void Awake() {
        audioSource = gameObject.AddComponent<AudioSource>();
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// An unknown name is logged and plays nothing.
    /// </summary>
    public void PlayAudio(string name, bool loop, float volume) {
        AudioClip clip = System.Array.Find(audioClips, c => c.name == name);
        if (clip == null) {
            Debug.Log("No audio clip named " + name);
            return;
        }
        audioSource.clip = clip;
        audioSource.loop = loop;
        audioSource.volume = volume;
        audioSource.Play();
    }
}
