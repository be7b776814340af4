/// <summary>
/// The drag component that the drop targets and effects look up: DragOnMenu under this name.
/// </summary>
public class Drag : DragOnMenu {
}
