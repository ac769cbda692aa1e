/*
 * Base for a menu panel whose items sit in a grid and are centered one at a time. Subclasses
 * register items with AddItem. Pressing the drag collider stops any centering, and releasing it
 * centers the item closest to the collider. All scrolling goes through CenterOnIndex, which clamps
 * the index, stops every item's centering, then centers the chosen item and records it in
 * _centeredIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class ScrollableItemsMenuPanelBase : MenuPanel 
{

	[SerializeField]
	private UIGrid _grid;
	[SerializeField]
	private GameObject _dragCollider;

	protected UIGrid Grid{ get { return this._grid; } }


	private List<ScrollableItem> _items = new List<ScrollableItem>();

	/// <summary>
	/// Holds -1 after StopCurrentCentering until CenterOnIndex succeeds; ScrollRight from -1 asks
	/// for 0, which the clamp raises to 1 when there are three or more items.
	/// </summary>
	private int _centeredIndex = 0;

	protected override void Awake()
	{
		base.Awake();

		if( _dragCollider.IsValid() )
		{
			UIEventListener.Get( _dragCollider ).onPress += ( GameObject obj, bool isPress ) =>
			{
				OnDragColliderPress( isPress );
			};
		}
	}

	private void OnDragColliderPress( bool isPress )
	{
		if( isPress )
		{
			StopCurrentCentering();
		}
		else
		{
			CenterOnClosestItem();
		}
	}

	protected void CenterOnClosestItem()
	{
		if( RWUtils.IsNull( _dragCollider ) ){ return; }

		ScrollableItem closest = _dragCollider.GetClosest( _items );
		CenterOnItem( closest );
	}

	public void DestroyAllItems()
	{
		// Walks backwards and destroys the GameObject of each still-valid item, then empties the
		// list even if some items were not valid.
		for( int i = _items.Count - 1; i >= 0; i-- )
		{
			var item = _items[ i ];
			if( item.IsValid() )
			{
				Destroy( item.gameObject );
			}
		}
		_items.Clear();
	}

	public void ScrollLeft()
	{
		int index;
		if( _items.Count > 1 )
		{
			index = _centeredIndex - 1;
			CenterOnIndex( index );
		}
		else if( _items.Count == 1 )
		{
			CenterOnIndex( 0 );
		}
	}

	public void ScrollRight()
	{
		int index = _centeredIndex + 1;
		CenterOnIndex( index );
	}

	public void CenterOnItem( ScrollableItem item_ )
	{
		if( RWUtils.IsNull( item_ ) ){ return; }
		// An item not in the list gives -1, which the clamp raises to the first index that can be
		// centered.
		int index = _items.IndexOf( item_ );
		CenterOnIndex( index );
	}

	/// <summary>
	/// Clamps to 1..Count-2 so the end items are never centered, e.g. 5 items give 1..3; a single
	/// item gives 0 and two items give 0..1.
	/// </summary>
	private int GetCropedIndex( int index_ )
	{
		int maxIndex = _items.Count - 2;
		if( maxIndex < 1 ){ return Mathf.Clamp( index_, 0, Mathf.Max( _items.Count - 1, 0 ) ); }
		if( index_ > maxIndex ){ return maxIndex; }
		if( index_ < 1 ){ return 1; }
		return index_;
	}
		
	private void CenterOnIndex( int index_ )
	{
		if( _items.Count == 0 ){ return; }

		index_ = GetCropedIndex( index_ );

		StopCurrentCentering();
		if( RWUtils.IsIndexNotValid( _items, index_ ) ){ return; }

		if( RWUtils.IsNull( _items[ index_ ] ) ){ return; }
		_items[ index_ ].CenterNow();
		_centeredIndex = index_;
	}

	public void StopCurrentCentering()
	{
		foreach( ScrollableItem item in _items )
		{
			if( RWUtils.IsNull( item ) ){ continue; }
			item.StopCenter();
		}
		_centeredIndex = -1;
	}

	protected void AddItem( ScrollableItem item_ )
	{
		_items.Add( item_ );
	}

	private void ShowInternal( bool bShow_ )
	{
		gameObject.SetActive( bShow_ );
	}

	public void UpdateGrid()
	{
		if( RWUtils.IsNull( this._grid ) ){ return; }
		this._grid.repositionNow = true;
	}

}
