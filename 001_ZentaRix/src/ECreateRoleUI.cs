/// <summary>
/// Step of the login and character creation screens.
/// </summary>
public enum ECreateRoleUI
{
    eLoginUI,
    eSelCharUI,
    eCreateCharUI,
}
