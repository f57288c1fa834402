/*
 * Drives the decorations of a slider. Each value change moves a marker along a three-part track
 * whose breakpoints sit at the booster positions, flashes the sliding image, and spins a pinwheel
 * by how far the value moved. OnSliderValueChanged computes the target and the spin. Update eases
 * the marker toward that target, and RotationCoroutine decays the spin frame by frame through the
 * shared acceleration field. When the slider is already at its maximum, further non-negative
 * changes play a short wobble instead of spinning. On enable, the mask and lock images are set
 * from boosterSetIndex and the marker snaps into place.
 */
using System.Collections;
using System.Collections.Generic;
using Prime31.ZestKit;
using UnityEngine;
using UnityEngine.UI;

public class CustomSliderUtil : MonoBehaviour
{
    [SerializeField]
    private Transform pinWheel;

    [SerializeField]
    private Slider customSlider;

    [SerializeField]
    private float minPosition;

    [SerializeField]
    private float maxPosition;

    [SerializeField]
    private float firstBoosterPosition;

    [SerializeField]
    private float secondBoosterPosition;

    [SerializeField]
    private Transform sliderTransform;

    [SerializeField]
    private Image lockedImage2;

    [SerializeField]
    private Image lockedImage3;

    [SerializeField]
    private Image mask;

    [SerializeField]
    private Vector2 firstMaskPosition;

    [SerializeField]
    private Vector2 secondMaskPosition;

    [SerializeField]
    private Image slidingImage;

    private float lastValue;

    /// <summary>
    /// Spin applied to the pinwheel in degrees per frame; slider changes feed it and
    /// RotationCoroutine decays it.
    /// </summary>
    private float acceleration;

    private float speed;

    /// <summary>
    /// Target local x of sliderTransform, not the raw slider value.
    /// </summary>
    private float sliderValue;

    private Coroutine routine;

    /// <summary>
    /// True while RotationCoroutine runs, so that a second coroutine is not started.
    /// </summary>
    private bool animating;

    private int boosterSetIndex;

    /// <summary>
    /// Whether the slider sat at its maximum after the previous change.
    /// </summary>
    private bool full;

    private Color defaultColor = new Color(0.98046875f, 0.83203125f, 0.3125f);

    private void Update()
    {
        // Eases toward the target each frame: at 60 fps the gap shrinks by about a thirtieth per
        // frame, so the motion slows as the marker nears the target.
        this.sliderTransform.localPosition = Vector3.Lerp(this.sliderTransform.localPosition, new Vector3(this.sliderValue, this.sliderTransform.localPosition.y, this.sliderTransform.localPosition.z), Time.deltaTime * 2f);
    }

    private void OnEnable()
    {
        // Both flags are cleared so that a RotationCoroutine stopped by deactivation cannot leave
        // animating stuck, and so that the first change after enabling does not play the wobble.
        this.full = false;
        this.animating = false;
        this.UpdateBoosterSet();
        // Setting lastValue first makes the following call add zero to acceleration.
        this.lastValue = this.customSlider.value;
        this.OnSliderValueChanged(this.customSlider);
        // Snaps straight to the target instead of easing in from the old position.
        this.sliderTransform.localPosition = new Vector3(this.sliderValue, this.sliderTransform.localPosition.y, this.sliderTransform.localPosition.z);
    }

    public void OnSliderValueChangedWithLatency(Slider slider)
    {
        // Coroutines cannot start on an inactive object, so delayed updates are dropped while it
        // is hidden.
        if (!base.gameObject.activeInHierarchy)
        {
            return;
        }
        base.StartCoroutine(this.LatencyRoutine(0.45f, slider));
    }

    public void OnSliderValueChanged(Slider slider)
    {
        int maxSliderValue = BoosterParameters.GetMaxSliderValue();
        // The normalized value is mapped piecewise over three equal thirds. For example, 0.5 falls
        // in the middle third, (0.5 - 1/3) / (1/3) = 0.5, so the target lies halfway between
        // firstBoosterPosition and secondBoosterPosition.
        this.sliderValue = (slider.value - slider.minValue) / (slider.maxValue - slider.minValue);
        if (this.sliderValue >= 0.6666667f)
        {
            this.sliderValue = this.secondBoosterPosition + (this.sliderValue - 0.6666667f) / 0.33333334f * (this.maxPosition - this.secondBoosterPosition);
        }
        else if (this.sliderValue >= 0.33333334f)
        {
            this.sliderValue = this.firstBoosterPosition + (this.sliderValue - 0.33333334f) / 0.33333334f * (this.secondBoosterPosition - this.firstBoosterPosition);
        }
        else
        {
            this.sliderValue = this.minPosition + this.sliderValue / 0.33333334f * (this.firstBoosterPosition - this.minPosition);
        }
        this.acceleration += slider.value - this.lastValue;
        // Each change adds its delta to the spin, which is capped at ±20 degrees per frame.
        this.acceleration = Mathf.Max(Mathf.Min(this.acceleration, 20f), -20f);
        this.lastValue = slider.value;
        // full still holds the previous call's state, so the wobble plays only if the slider was
        // already at its maximum and the spin did not turn negative.
        if (this.full && this.acceleration >= 0f)
        {
            this.FullAnimation();
        }
        Color color = this.slidingImage.color;
        // Flashes to white over 1 second, then returns to the default color over 0.4 seconds.
        this.slidingImage.ZKcolorTo(Color.white, 1f, null).setEaseType(EaseType.SineOut).setCompletionHandler(delegate(ITween<Color> value)
        {
            this.slidingImage.ZKcolorTo(this.defaultColor, 0.4f, null).setEaseType(EaseType.SineInOut).start();
        }).start();
        if (base.gameObject.activeInHierarchy)
        {
            if (!this.full || this.acceleration < 0f)
            {
                // The sound plays only when the spin exceeds the coroutine's stop threshold.
                if (Mathf.Abs(this.acceleration) > 0.01f)
                {
                    AudioManager.TriggerSfx("Particles_Flying_Towards_Pinwheel");
                }
                if (!this.animating)
                {
                    base.StartCoroutine(this.RotationCoroutine());
                }
            }
        }
        // The value is truncated before the comparison, so 9.9 against a maximum of 10 does not
        // count as full.
        this.full = ((int)slider.value == maxSliderValue);
    }

    private void UpdateBoosterSet()
    {
        // Index 0 places the mask at the first position and shows both locks, 1 moves the mask to
        // the second position and shows only the third lock, and 2 hides the mask and both locks;
        // any other value changes only the color.
        switch (this.boosterSetIndex)
        {
            case 0:
                this.mask.enabled = true;
                this.mask.rectTransform.anchoredPosition = this.firstMaskPosition;
                this.lockedImage2.enabled = true;
                this.lockedImage3.enabled = true;
                break;
            case 1:
                this.mask.enabled = true;
                this.mask.rectTransform.anchoredPosition = this.secondMaskPosition;
                this.lockedImage2.enabled = false;
                this.lockedImage3.enabled = true;
                break;
            case 2:
                this.mask.enabled = false;
                this.lockedImage2.enabled = false;
                this.lockedImage3.enabled = false;
                break;
        }
        this.slidingImage.color = this.defaultColor;
    }

    private IEnumerator LatencyRoutine(float time, Slider slider)
    {
        yield return new WaitForSeconds(time);
        this.OnSliderValueChanged(slider);
        yield break;
    }

    private IEnumerator RotationCoroutine()
    {
        this.animating = true;
        while (true)
        {
            if (Mathf.Abs(this.acceleration) <= 0.01f)
            {
                break;
            }
            // Removes deltaTime * 3 of the remaining spin each frame and rotates the pinwheel
            // about -z by the current amount, so larger slider jumps spin it harder and longer.
            this.acceleration = Mathf.Lerp(this.acceleration, 0f, Time.deltaTime * 3f);
            this.pinWheel.Rotate(-Vector3.forward, this.acceleration);
            yield return null;
        }
        // Zeroed so that a leftover value below the threshold does not carry into the next change.
        this.acceleration = 0f;
        this.animating = false;
        yield break;
    }

    private void FullAnimation()
    {
        // Quick wobble: 15 degrees one way in 0.05 s, then 15 degrees back in 0.07 s, each step
        // relative to the rotation at the moment it starts.
        this.pinWheel.GetComponent<RectTransform>().ZKlocalRotationTo(this.pinWheel.localRotation * Quaternion.AngleAxis(-15f, Vector3.forward), 0.05f, null).setEaseType(EaseType.SineOut).setCompletionHandler(delegate (ITween<Quaternion> val)
        {
            this.pinWheel.GetComponent<RectTransform>().ZKlocalRotationTo(this.pinWheel.localRotation * Quaternion.AngleAxis(15f, Vector3.forward), 0.07f, null).setEaseType(EaseType.SineInOut).start();
        }).start();
    }
}
