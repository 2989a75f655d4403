/// <summary>
/// 富文本的对齐方式; "[A=n]" casts n to it.
/// </summary>
public enum ExUIAlign
{
    ExUIAlign_AtDefault,
    ExUIAlign_AtCenter,
}
