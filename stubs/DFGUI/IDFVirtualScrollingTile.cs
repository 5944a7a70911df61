// Replacement for the df GUI library's interface of a virtual scrolling tile: one tile shown in a
// scroll panel and bound, as the list scrolls, to the backing list's item at VirtualScrollItemIndex.
public interface IDFVirtualScrollingTile
{
	int VirtualScrollItemIndex { get; set; }

	void OnScrollPanelItemVirtualize(object backingListItem);

	dfPanel GetDfPanel();
}
