/// <summary>
/// What the server asks the client to do with a panel; parsed from its name.
/// </summary>
public enum TClientPanelAction
{
    OpenPanel,
    ClosePanel,
    ShutDownPanel,
    TurnOnPanel,
    Nb_PanelAction,
}
