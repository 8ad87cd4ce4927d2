/// <summary>
/// Three enums for moving GUI elements: what a move applies to, where a move in starts and where a
/// move out ends. ePosMoveIn and ePosMoveOut list the same sixteen positions in the same order, so
/// each From_ member shares its integer with the matching To_ member, such as From_CurrentPos and
/// To_CurrentPos both being 15.
/// </summary>
public enum eGUIMove
{
    Self,
    Children,
    SelfAndChildren
}

public enum ePosMoveIn
{
    From_ParentPosition,
    From_SpecificPosition,
    From_UpperScreenEdge,
    From_LeftScreenEdge,
    From_RightScreenEdge,
    From_BottomScreenEdge,
    From_UpperLeft,
    From_UpperCenter,
    From_UpperRight,
    From_LeftCenter,
    From_Center,
    From_RightCenter,
    From_BottomLeft,
    From_BottomCenter,
    From_BottomRight,
    From_CurrentPos
}

public enum ePosMoveOut
{
    To_ParentPosition,
    To_SpecificPosition,
    To_UpperScreenEdge,
    To_LeftScreenEdge,
    To_RightScreenEdge,
    To_BottomScreenEdge,
    To_UpperLeft,
    To_UpperCenter,
    To_UpperRight,
    To_LeftCenter,
    To_Center,
    To_RightCenter,
    To_BottomLeft,
    To_BottomCenter,
    To_BottomRight,
    To_CurrentPos
}
