/// <summary>
/// Test group C plays without a tutorial: with no steps it ends as soon as it is initialized.
/// </summary>
public class TutorialTestC : TutorialTest
{
    public TutorialTestC()
        : base(EventName.TEST_TUTORIAL_GROUP_C)
    {
    }
}
