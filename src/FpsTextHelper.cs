/*
 * Shows the current frame rate and a moving average over the last samplingN frames, both as whole
 * numbers, updated every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class FpsTextHelper : MonoBehaviour
{
	private float averageFPS;

	private float[] fpsStack;

	private int sampleFrame;

	private float momentaryFPS;

	[SerializeField]
	private Text text;

	public int samplingN = 60;

	private void Awake()
	{
		// The buffer is sized once here, so changing samplingN later does not resize it.
		this.fpsStack = new float[this.samplingN];
	}

	private void Update()
	{
		this.momentaryFPS = 1f / Time.deltaTime;
		this.CalculateAverage();
		this.text.text = string.Format("{0} : {1}", ((int)this.momentaryFPS).ToString(), ((int)this.averageFPS).ToString());
	}

	private void CalculateAverage()
	{
		// Once the window is full, the oldest sample is shifted out and the new one lands in the
		// last slot: with samplingN 60, frame 61 drops sample 0 and writes index 59.
		if (this.sampleFrame >= this.samplingN)
		{
			this.sampleFrame = this.samplingN - 1;
			this.Shift();
		}
		this.fpsStack[this.sampleFrame] = this.momentaryFPS;
		float sum = 0f;
		// Before the window fills, only the sampleFrame + 1 samples taken so far are averaged, so
		// the first frame's average equals its instant rate.
		for (int i = 0; i <= this.sampleFrame; i++)
		{
			sum += this.fpsStack[i];
		}
		this.averageFPS = sum / (this.sampleFrame + 1);
		this.sampleFrame++;
	}

	private void Shift()
	{
		for (int i = 1; i < this.fpsStack.Length; i++)
		{
			this.fpsStack[i - 1] = this.fpsStack[i];
		}
	}
}
