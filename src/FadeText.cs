/*
 * Makes a GUIText pulse: after a pause of m_ChangeTime seconds its alpha falls at a steady rate to
 * m_FadeMin, pauses again, rises to m_FadeMax, and repeats, keeping alpha on a 0–255 scale.
 */
using UnityEngine;

public class FadeText : MonoBehaviour 
{
	public float m_FadeMin = 50;
	public float m_FadeMax = 255;
	public float m_FadeTime = 3;
	public float m_FadeIn = 1.5f;
	
	float m_Alpha;
	
	bool 	m_Fade = true;
	public float 	m_Fader; 
	float 	m_Change;
	
	public float m_ChangeTime = 1;
	
	bool m_IsFading;
	
	float m_Timer;
	
	// Use this for initialization
	void Start () 
	{
		// Alpha units per second, so one sweep takes m_FadeTime seconds; with the defaults (255 -
		// 50) / 3 ≈ 68.3.
		m_Fader = (m_FadeMax - m_FadeMin) / m_FadeTime;
		m_Alpha = 255;
	}
	
	void Update ()
	{
		if (!m_IsFading)
		{
			m_Change += Time.deltaTime;
			if (m_Change >= m_ChangeTime)
			{
				m_IsFading = true;
			}
		}
		else if (m_Fade)
		{
			float newAlpha = m_Alpha - (m_Fader * Time.deltaTime);
			if (newAlpha <= m_FadeMin)
			{
				newAlpha = m_FadeMin;
				m_Fade = false;
				m_IsFading = false;
				m_Change = 0;
			}
			m_Alpha = newAlpha;
			
			Color color = GetComponent<GUIText>().color;
			// Scales the 0–255 value into the 0–1 range that Color uses.
			color.a = newAlpha / 255;
			GetComponent<GUIText>().color = color;
		}
		// Fade in
		else
		{		
			float newAlpha = m_Alpha + (m_Fader * Time.deltaTime);
			if (newAlpha >= m_FadeMax)
			{
				newAlpha = m_FadeMax;
				m_Fade = true;
				m_IsFading = false;
				m_Change = 0;
			}
			m_Alpha = newAlpha;
			
			Color color = GetComponent<GUIText>().color;
			color.a = newAlpha / 255;
			GetComponent<GUIText>().color = color;
		}
	}
}
