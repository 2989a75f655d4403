/// <summary>
/// Client panels that impulse data names; Nb_ClientPanel counts them.
/// </summary>
public enum TClientPanelId
{
    Nb_ClientPanel,
}
