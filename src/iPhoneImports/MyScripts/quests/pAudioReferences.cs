using UnityEngine;

// References holder: the scene fills its fields.
public class pAudioReferences : MonoBehaviour
{
	public AudioSource music;
	public AudioSource questMusic;
	public AudioSource slotMusic;
	public AudioSource[] sounds = new AudioSource[cAudio.SoundCount];
	public AudioSource PigmySpinningSound;
	public GameObject ReelRolling;
}
