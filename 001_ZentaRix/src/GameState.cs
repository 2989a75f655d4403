/// <summary>
/// Base for all game states. GSType starts as EInVaild, every hook is empty, and both Try checks
/// return true, so a subclass overrides only what it needs.
/// </summary>
public class GameState
{
    public GameStateType GSType = GameStateType.EInVaild;

    public virtual void OnUpdate(float deltaTime){
    
    }

    public virtual void OnLateUpdate(float deltaTime)
    {

    }

    public virtual bool TryEnterState(GameState preState){
        return true;
    }

    public virtual void EnterState(GameState preState)
    {	
    }

    public virtual bool TryLeaveState(GameState nextState){
        return true;
    }

    public virtual void LeaveState(GameState nextState){
        
    }
}
