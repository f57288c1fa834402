/// <summary>
/// Names for tutorial and booster interface objects, plus the undo button and its panel.
/// </summary>
public enum GOItems
{
    TutorialCharacter,
    TutorialBoard,
    TutorialHand,
    TutorialArrow,
    TutorialPopUp,
    BoosterInfoPanel,
    ArrowHolder,
    InactiveBoosterInfoBox,
    UnDoButton,
    UnDoPanel
}
