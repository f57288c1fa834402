/// <summary>
/// Test group A: the first tutorial, reported as TUTORIAL_STARTED and TUTORIAL_COMPLETED.
/// </summary>
public class TutorialTestA : TutorialTest
{
    public TutorialTestA(SpriteHighlightItem leftHandCell, SpriteHighlightItem rightHandCell, SpriteHighlightItem fire, SpriteHighlightItem flag)
        : base(EventName.TEST_TUTORIAL_GROUP_A, leftHandCell, rightHandCell, fire, flag)
    {
    }

    protected override void OnStarted()
    {
        Report(EventName.TUTORIAL_STARTED);
    }

    protected override void OnCompleted()
    {
        Report(EventName.TUTORIAL_COMPLETED);
    }
}
