/*
 * SoundPlay indexes m_SoundClips by the eSound's integer value, so the clips must be kept in the
 * enum's order, with one clip for each value.
 */
using UnityEngine;

namespace HDSound
{
	public enum eSound
	{
		ButtonClick,
		StageMissionGet,
	}

	/// <summary>Plays each eSound's clip, m_SoundClips[(int)eSound], through m_AudioSource.</summary>
	public class SoundManager : MonoBehaviour
	{
		public static SoundManager instance;

		public AudioSource m_AudioSource;
		public AudioClip[] m_SoundClips;

		private void Awake()
		{
			instance = this;
		}

		public void SoundPlay(eSound eSoundType)
		{
			m_AudioSource.PlayOneShot(m_SoundClips[(int)eSoundType]);
		}
	}
}
