/// <summary>
/// A point of the client's progress reported to the platform's event collection
/// (PlatformManger.EventNodeCollectionFunc takes it as a number).
/// </summary>
public enum EventNodeId
{
}
