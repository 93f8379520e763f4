/*
 * Runs a shield flash. When the static shield_on equals 1, Update spawns the explosion at
 * CharacterDamage.hit_Pos, enables the light and shield object, and starts FadeIn, which raises
 * the material's _TintColor and then sets emitflag. Once emitflag is 1 and the per-frame
 * emissiontimer passes 100, FadeOut dims the tint over roughly durationFade1 seconds and resets
 * the timer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shield_script : MonoBehaviour
{
	public Light mahoulight;
	public int emissiontimer;
	public float durationFade;
	public float durationFade1;
	public float fade;
	public Color colorStart;
	public object emitflag;
	public GameObject shield;
	public GameObject explosionemit;
	public static object shield_on;

	public shield_script()
	{
		durationFade = 1f;
		durationFade1 = 60f;
		colorStart = Color.black;
	}

	public virtual void Start()
	{
		shield_on = 0;
		renderer.material.SetColor("_TintColor", colorStart);
		mahoulight.enabled = false;
		if (shield)
			shield.active = false;
	}

	public virtual void Update()
	{
		if (Equals(shield_on, 1))
		{
			if (explosionemit)
				Object.Instantiate(explosionemit, CharacterDamage.hit_Pos, transform.rotation);
			mahoulight.enabled = true;
			if (shield)
				shield.active = true;
			StartCoroutine(FadeIn());
			// Cleared at once, so one activation spawns one effect and one FadeIn.
			shield_on = 0;
		}
		if ((Equals(emitflag, 1) && emissiontimer > 100))
		{
			StartCoroutine(FadeOut());
			emitflag = 0;
			mahoulight.enabled = false;
			if (shield)
				shield.active = false;
			shield_on = 0;
		}
		emissiontimer = emissiontimer + 1;
	}

	public virtual IEnumerator FadeIn()
	{
		while (fade < 0.6f)
		{
			// With durationFade 1, fade climbs past 0.6 in about 0.6 seconds from zero; blue and
			// alpha follow fade, while red and green get half of it.
			fade += Time.deltaTime / durationFade;
			Color color = new Color(fade / 2, fade / 2, fade, fade);
			renderer.material.SetColor("_TintColor", color);
			yield return null;
		}
		fade = 0.5f;
		emitflag = 1;
	}

	public virtual IEnumerator FadeOut()
	{
		while (fade >= 0)
		{
			fade -= Time.deltaTime / durationFade1;
			Color color = new Color(fade, fade, fade, fade);
			renderer.material.SetColor("_TintColor", color);
			yield return null;
		}
		fade = 0;
		emissiontimer = 0;
		emitflag = 0;
	}
}
