/// <summary>
/// UI事件回调: ExUIButton / ExUISwitchButton click, enable and drag-spring handlers.
/// </summary>
public delegate void TmUiEvent();
