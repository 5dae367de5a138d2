/// <summary>
/// Names a bottle's idle, moving and pouring phases; Idle is the default value 0.
/// </summary>
public enum BottleState 
{
    Idle,
    PourIn,
    MoveTo,
    PourOut,
    MoveBack
}
