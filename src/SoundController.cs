/*
 * Plays the game's music and effects through one scene-wide instance that Awake publishes in _SC,
 * which other scripts such as HS_StrecherCollision call directly. Each public Play method hands
 * its source or clip to PlayMusic or PlaySound, which read the stored sound flag on every call.
 * The Stop methods stop their source without reading the flag.
 */
using UnityEngine;

/// <summary>
/// Music and sound effects. The menu scenes play bgMusic, every other scene mainMenuMusic; nothing
/// plays while the stored sound flag is off.
/// </summary>
public class SoundController : MonoBehaviour
{
	/// <summary>
	/// Holds the SoundController that last ran Awake; callers reach the sound player only through
	/// this field.
	/// </summary>
	public static SoundController _SC;

	public AudioSource bgMusic, mainMenuMusic, effects;
	public AudioClip buttonTap, toolBox, toolBegin, collision, cottonRubbing, injectionInsert, metal, plierCut,
		scissorCutting, spray, stitches, jhilri, popupWoosh, goodJob, bp, particles;

	void Awake()
	{
		_SC = this;
	}

	void PlayMusic(AudioSource music)
	{
		// MyUtils.GetBool gives true for a key never stored, so sound is on until the flag is set
		// off; this check does not stop music that is already playing.
		if (MyUtils.GetBool(MyConstants.KEY_SOUND))
			music.Play();
	}

	void PlaySound(AudioClip clip)
	{
		// PlayOneShot lets effects overlap on the single effects source without replacing its
		// clip.
		if (MyUtils.GetBool(MyConstants.KEY_SOUND))
			effects.PlayOneShot(clip);
	}

	public void PlayBgMusic() { PlayMusic(bgMusic); }
	public void StopBgMusic() { bgMusic.Stop(); }
	public void PlayMainMenuMusic() { PlayMusic(mainMenuMusic); }
	public void StopMainMenuMusic() { mainMenuMusic.Stop(); }

	public void SimpleButtonTapSound() { PlaySound(buttonTap); }
	public void PlayToolBox() { PlaySound(toolBox); }
	public void PlayToolBeginSound() { PlaySound(toolBegin); }
	public void PlayCollisionSound() { PlaySound(collision); }
	public void PlayCottonBudrubbingSound() { PlaySound(cottonRubbing); }
	public void PlayInjectionInsertSound() { PlaySound(injectionInsert); }
	public void PlayMetalSound() { PlaySound(metal); }
	public void PlayPlierCutSound() { PlaySound(plierCut); }
	public void PlayScissorCuttingSound() { PlaySound(scissorCutting); }
	public void PlaySpray() { PlaySound(spray); }
	public void PlayStitchesSound() { PlaySound(stitches); }
	public void PlayJhilriSound() { PlaySound(jhilri); }
	public void PlayPopupWooshSound() { PlaySound(popupWoosh); }
	public void PlayGoodJobSound() { PlaySound(goodJob); }
	public void ClickBP() { PlaySound(bp); }
	public void particlesEffect() { PlaySound(particles); }
}
