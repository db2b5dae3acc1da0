using UnityEngine;

public class PlayHorn : MonoBehaviour
{
    public static int _hornPlayCount;

	AudioSource _audioSource;//to play railway horn sound

	private void Start()
	{
		// Static, so reset here whenever this object starts.
		_hornPlayCount = 0;
		//assigning audio source
		_audioSource = GetComponent<AudioSource>();
	}

	public void PlayRailwayHorn ()
	{
		//playing railway horn sound
		if(!_audioSource.isPlaying)
		_audioSource.Play();

		//setting horn play count if it is played on road entry point
		if (RoadCrossEntryPoint._roadEntryPoint)
		{
			// Assigned, not incremented, so repeated horns at the entry point never push the count
			// past one.
			_hornPlayCount = 1;
			RoadCrossEntryPoint._roadEntryPoint = false;
		}


	}

	public void PrivacyPolicy()
	{
		Application.OpenURL ("https://studio-privacy.example/privacy-policy.html");
	}
} //class
