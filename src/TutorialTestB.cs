/// <summary>
/// Test group B: the new tutorial, which also reports each placed block
/// (TUTORIAL_NEW_PLACEDBLOCK_1 after the first step, and so on).
/// </summary>
public class TutorialTestB : TutorialTest
{
    public TutorialTestB(SpriteHighlightItem leftHandCell, SpriteHighlightItem rightHandCell, SpriteHighlightItem tent, SpriteHighlightItem fire, SpriteHighlightItem flag)
        : base(EventName.TEST_TUTORIAL_GROUP_B, leftHandCell, rightHandCell, tent, fire, flag)
    {
    }

    protected override void OnStarted()
    {
        Report(EventName.TUTORIAL_NEW_STARTED);
    }

    protected override void OnStepEnded(int stepCount)
    {
        Report(EventName.TUTORIAL_NEW_PLACEDBLOCK_1 + (stepCount - 1));
    }

    protected override void OnCompleted()
    {
        Report(EventName.TUTORIAL_NEW_COMPLETED);
    }
}
