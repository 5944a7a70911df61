/*
 * Fills one virtual-scrolling tile from a LeaderBoardControl.ListingEntry. The tile's dfPanel is
 * handed to the scroll panel through GetDfPanel.
 */
using UnityEngine;


public class TilePrefab : MonoBehaviour, IDFVirtualScrollingTile
	{
		public GameObject tilePrefab;
		
		public int VirtualScrollItemIndex { get; set; }


		private dfPanel panel;

		public dfLabel entryName;
		public dfLabel entryScore;
		public dfLabel entryRank;

		private LeaderBoardControl.ListingEntry listingEntry;
		public Color playerColor = new Color (0.2f, 0.8f, 0.4f, 0.5f);
		public Color defaultColor = new Color (1f, 1f, 1f, 1f);
		

		/// <summary>
		/// The panel is cached here, so tilePrefab must be assigned before Awake runs.
		/// </summary>
		private void Awake()
		{
			panel = this.tilePrefab.GetComponent<dfPanel>();
		}
		
		public void OnScrollPanelItemVirtualize(object backingListItem)
		{
			listingEntry = (LeaderBoardControl.ListingEntry)backingListItem;
			entryName.Text = listingEntry.name;
			entryRank.Text = listingEntry.rank;
			entryScore.Text = listingEntry.score;
			// Both branches set all three label colors. A tile given a new entry therefore drops
			// any earlier player highlight.
			if (listingEntry.player) {
				entryName.Color = playerColor;
				entryScore.Color = playerColor;
				entryRank.Color = playerColor;
				Debug.LogWarning ("found player in scrollpanel, decorated");
			} else {
				entryName.Color = defaultColor;
				entryScore.Color = defaultColor;
				entryRank.Color = defaultColor;
			}
		}
		
		public dfPanel GetDfPanel()
		{
			return this.panel;
		}


	}
