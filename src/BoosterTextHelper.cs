/*
 * Fills the attached Text with the label for the configured booster each time the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoosterTextHelper : MonoBehaviour
{
	private Text text;

	public Booster thisBooster;

	private void Awake()
	{
		this.text = base.GetComponent<Text>();
	}

	private void OnEnable()
	{
		this.text.text = BoosterNameParameters.GetBoosterText(this.thisBooster);
	}
}
