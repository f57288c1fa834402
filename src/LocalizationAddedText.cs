/*
 * Shows a localized string between a fixed prefix and suffix, rewriting the Text on enable and
 * whenever the DynamicLocalizedText invokes the UpdateText callback it was given.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationAddedText : MonoBehaviour
{
	[SerializeField]
	private Text text;

	[SerializeField]
	private string preText = string.Empty;

	[SerializeField]
	private string postText = string.Empty;

	[SerializeField]
	private string localizedTextKey;

	private DynamicLocalizedText localizedText;

	private void OnEnable()
	{
		// A new wrapper is built on every enable, so a changed key takes effect the next time the
		// object is enabled.
		this.localizedText = new DynamicLocalizedText(this.localizedTextKey, this.UpdateText);
		this.UpdateText();
	}

	private void UpdateText()
	{
		if (this.text != null)
		{
			this.text.text = this.preText + this.localizedText.Text + this.postText;
		}
	}
}
