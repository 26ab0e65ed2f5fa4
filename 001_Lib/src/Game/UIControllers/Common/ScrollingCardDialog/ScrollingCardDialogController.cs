/*
 * Builds a horizontal, scrollable row of cards inside a dialog from either context strings or
 * ObjectControllers, one card per entry. When a loading prefab is set, each entry first gets a
 * placeholder that reports readiness through OnLoadReady. Update then swaps queued placeholders
 * for real cards one at a time while the user is not dragging. Without a loading prefab, real
 * cards are created at once with staggered fades. Update runs only while there is work, and the
 * horizontal scroll position can be saved to client settings on teardown and restored after a new
 * list is set up.
 */
namespace Game.UIControllers.Common.ScrollingCardDialog
{
  using System.Collections.Generic;
  using UnityEngine;
  using Lib.Core.Process;
  using Controllers;
  using Lib.Engine.Components;
  using Lib.Core.Utils;
  using Lib.Engine.ClientSettings;
  using Lib.Engine.Entity.UI.UIManagement;

  /// <summary>
  /// This is for creating dialogs that have a horizontal scroll of dialogs attached to them.
  /// </summary>
  public class ScrollingCardDialogController : DialogController
  {
    /// <summary>
    /// Seconds between two placeholder replacements in Update, so ready placeholders are swapped at
    /// most once per 0.15 s.
    /// </summary>
    const float TIME_BETWEEN_SPAWN_CALLS = 0.15f;
    /// <summary>
    /// Step of the staggered fade, used as FADE_DELAY * (n + 2): the first card waits 0.2 s, the
    /// second 0.3 s, and so on.
    /// </summary>
    const float FADE_DELAY = 0.1f;

    [SerializeField] protected GameObject       mScrollingCardPrefab;             //Prefab for our scrolling cards (our actual items)
    [SerializeField] protected GameObject       mLoadingCardPrefab = null;        //Prefab for our loading cards (optional)
    [SerializeField] protected UITable          mCardTable;                       //Our card table
    [SerializeField] protected UIScrollView     mScrollView;                      //This will tell us our overall scroll position
    [SerializeField] protected UIAnchor         mAnchor;                          //The anchor that positions our window
    [SerializeField] protected ContextLabelComponent mHeaderContextLabel = null;  //Our Header context
    [SerializeField] protected bool mRememberScrollPosition = false;

    protected string mDialogKeyRef;
    protected string mClientSettingsScrollPositionPath;
    protected string mClientSettingsLastCategoryPath;
    protected string mClientSettingsLastTabPath;

    protected List<ScrollingCardController>   mCardList = null;
    protected List<LoadingCardController>     mLoadingCardList = null;
    private Queue<LoadingCardController>      mPendingLoads = new Queue<LoadingCardController>();

    protected bool   mSnapToCategory = false;
    protected float  mSnapPosition;

    /// <summary>
    /// Read by NeedsUpdate to keep Update running.
    /// </summary>
    private bool     mResetScrollViewOverTime = false;
    private bool     mSetScrollViewOverTime   = false;
    private int      mFrameCounter            = 0;

    /// <summary>
    /// Width of one card widget, taken in Awake from the loading prefab if one is set, otherwise
    /// from the scrolling card prefab; AddCardAtPosition spaces cards by it.
    /// </summary>
    private float    mCardWidth   = 0.0f;

    protected float  mPrevScrollPos = 0.0f;

    /// <summary>
    /// Chosen by the InitialiseCards methods; ReplaceLoadingCard and HandleOnCardFadedIn use it to
    /// pick the AddCard overload.
    /// </summary>
    protected CardRequestType mInstanceType = CardRequestType.Unknown;

    /// <summary>
    /// Set by the scroll view's drag events; while true, Update pauses placeholder replacement so
    /// cards are not spawned mid-drag.
    /// </summary>
    private bool      mIsScrolling  = false;
    public bool IsScrolling
    {
      get { return mIsScrolling; }
      set { mIsScrolling = value; }
    }

    public float CardWidth
    {
      get { return mCardWidth; }
    }

    /// <summary>
    /// -1 means not yet computed; AdjustCardDepth fills it once, and DestroyCardList resets it.
    /// </summary>
    private int  mCachedDepth = -1;

    /// <summary>
    /// Counts real and placeholder cards together, treating a list that has not been created as
    /// empty.
    /// </summary>
    protected int NumCards
    {
      get
      {
        if ( mCardList == null && mLoadingCardList == null )
        {
          return 0;
        }
        else if ( mCardList == null )
        {
          return mLoadingCardList.Count;
        }
        else if ( mLoadingCardList == null )
        {
          return mCardList.Count;
        }

        return mCardList.Count + mLoadingCardList.Count;
      }
    }

    /// <summary>
    /// Prefab passed to InitialiseCards, reused by ReplaceLoadingCard when it builds each real
    /// card.
    /// </summary>
    private GameObject  mCustomPrefab = null;

    /// <summary>
    /// Time before we spawn our next object
    /// </summary>
    private float   mTimeBeforeSpawn = TIME_BETWEEN_SPAWN_CALLS;

    /// <summary>
    /// Starts disabled so Update does not run until a list or a pending load needs it. It measures
    /// the card width and hooks drag tracking; OnDestroy removes the same handlers.
    /// </summary>
    protected override void Awake()
    {
      enabled = false;
      UIWidget w;

      // Placeholders are the first thing laid out when a loading prefab exists, so spacing follows
      // that prefab's width.
      if ( mLoadingCardPrefab == null )
      {
        w = mScrollingCardPrefab.GetComponent<UIWidget>();
      }
      else
      {
        w = mLoadingCardPrefab.GetComponent<UIWidget>();
      }

      if ( w != null )
      {
        mCardWidth = w.width;
      }
      else
      {
        DebugUtils.Break("Unable to get widget width");
      }      

      mCardTable.transform.localPosition = Vector3.zero;
      mScrollView.onDragStarted += HandleOnDragStarted;
      mScrollView.onDragFinished += HandleonDragFinished;
    }

    /// <summary>
    /// Empties the pending queue before DestroyCardList so no queued placeholder is replaced during
    /// teardown; DestroyCardList also saves the scroll position if that is enabled.
    /// </summary>
    protected override void OnDestroy()
    {
      mPendingLoads.Clear();
      UnregisterControllerEvents();
      DestroyCardList();

      mScrollView.onDragStarted -= HandleOnDragStarted;
      mScrollView.onDragFinished -= HandleonDragFinished;

      base.OnDestroy();
    }

    protected virtual void Update()
    {
      // After RequestNewScrollPosition, the first Update only counts a frame, and the reset,
      // restore and fade happen on the next one, which gives the table one frame with its new
      // children first.
      if ( mSetScrollViewOverTime )
      {
        if ( mFrameCounter > 0 )
        {
          ResetScrollViewPosition();

          if ( mRememberScrollPosition )
          {
            SetScrollPos();
          }

          FadeItemsIn();
          mSetScrollViewOverTime = false;
        }
        else
        {
          mFrameCounter++;
        }
      }

      // At most one replacement per interval, and none while dragging. With three ready
      // placeholders, they become real cards about 0.15 s, 0.30 s and 0.45 s after dragging stops.
      if ( ( mPendingLoads.Count > 0 ) && !mIsScrolling )
      {
        mTimeBeforeSpawn -= Time.deltaTime;

        if ( mTimeBeforeSpawn <= 0.0f )
        {
          mTimeBeforeSpawn = TIME_BETWEEN_SPAWN_CALLS;

          LoadingCardController obj = FindNextValidLoadObject();
          if ( obj != null )
          {
            ReplaceLoadingCard( obj );
          }
        }
      }

      // Turns Update off again once nothing is pending; OnLoadingCardReady and
      // RequestNewScrollPosition turn it back on.
      if ( !NeedsUpdate() )
      {
        enabled = false;
      }
    }

    /// <summary>
    /// Dequeues until it finds a placeholder that is visible in the panel. Each one skipped on the
    /// way is dropped from the queue and has LoadRequested cleared. Returns null when the queue
    /// runs dry.
    /// </summary>
    private LoadingCardController FindNextValidLoadObject()
    {
      while ( mPendingLoads.Count > 0 )
      {
        var obj = mPendingLoads.Dequeue();

        if ( obj.IsVisibleInPanel() )
        {
          return obj;
        }
        else
        {
          obj.LoadRequested = false;
        }
      }

      return null;
    }

    /// <summary>
    /// Checks to see if we need to update
    /// </summary>
    /// <returns></returns>
    protected virtual bool NeedsUpdate()
    {
      // True while a scroll setup is pending, the reset flag is set, or placeholders are queued.
      return mSetScrollViewOverTime || mResetScrollViewOverTime || mPendingLoads.Count > 0;
    }

    /// <summary>
    /// The base version only removes existing card handlers, so subclasses that add subscriptions
    /// start from none.
    /// </summary>
    protected virtual void RegisterControllerEvents()
    {
      UnregisterControllerEvents();
    }

    /// <summary>
    /// Detaches the selection and fade handlers from real cards and OnLoadReady from placeholders;
    /// lists that were never created are skipped.
    /// </summary>
    protected virtual void UnregisterControllerEvents()
    {
      if ( mCardList != null )
      {
        for ( int i = 0; i < mCardList.Count; i++ )
        {
          mCardList[i].OnCardSelected -= HandleOnCardSelected;
          mCardList[i].OnCardFadedIn -= HandleOnCardFadedIn;
        }
      }

      if ( mLoadingCardList != null )
      {
        for ( int i = 0; i < mLoadingCardList.Count; i++ )
        {
          mLoadingCardList[i].OnLoadReady -= OnLoadingCardReady;
        }
      }
    }

    /// <summary>
    /// This will add our cards based on what we want
    /// </summary>
    /// <param name="instances"></param>
    protected virtual void InitialiseCardsFromStrings( string[] instances, GameObject customPrefab = null )
    {
      // Lists are created only if absent, so a second call appends to the existing cards. Card
      // indexes still restart at 0, which sets both the x position and the placeholder match.
      if ( mCardList == null )
      {
        mCardList = new List<ScrollingCardController>( instances.Length );
      }

      if ( mLoadingCardList == null )
      {
        mLoadingCardList = new List<LoadingCardController>( instances.Length );
      }

      // Lets ReplaceLoadingCard and HandleOnCardFadedIn call the string overload of AddCard later.
      mInstanceType = CardRequestType.Strings;

      mCustomPrefab = customPrefab;

      for ( int i = 0; i < instances.Length; i++ )
      {
        AddLoadingCard( instances[i], i );
      }

      // mDialogKeyRef must be set before this call, or no settings paths are built and the scroll
      // position is neither saved nor restored.
      SetClientSettingsPaths(mDialogKeyRef);
      
      RequestNewScrollPosition();
    }

    /// <summary>
    /// This will add our cards based on what we want
    /// </summary>
    /// <param name="controllers"></param>
    protected virtual void InitialiseCardsFromControllers( ObjectController[] controllers, GameObject customPrefab = null )
    {
      // Same flow as InitialiseCardsFromStrings, for ObjectControllers; the instance type selects
      // the controller overload of AddCard.
      if ( mCardList == null )
      {
        mCardList = new List<ScrollingCardController>( controllers.Length );
      }

      if ( mLoadingCardList == null )
      {
        mLoadingCardList = new List<LoadingCardController>( controllers.Length );
      }

      mInstanceType = CardRequestType.Controllers;

      mCustomPrefab = customPrefab;

      for ( int i = 0; i < controllers.Length; i++ )
      {
        AddLoadingCard( controllers[i], i );
      }

      SetClientSettingsPaths(mDialogKeyRef);
      
      RequestNewScrollPosition();
    }

    protected virtual GameObject GetScrollingCardPrefabFromController( ObjectController controller )
    {
      return mScrollingCardPrefab;
    }

    protected virtual GameObject GetScrollingCardPrefabFromContextStr( string contextStr )
    {
      return mScrollingCardPrefab;
    }

    /// <summary>
    /// Instantiates a card under the table, using the custom prefab if given, otherwise the prefab
    /// chosen for the context string. It hooks the card's events, initialises it with the current
    /// list count and makes it draggable with the scroll view. Its depth is then lifted to the
    /// cached depth.
    /// </summary>
    protected virtual ScrollingCardController AddCard( string contextStr, GameObject customPrefab = null )
    {
      GameObject go;

      if (customPrefab == null)
      {
        go = NGUITools.AddChild( mCardTable.gameObject, GetScrollingCardPrefabFromContextStr( contextStr ) );
      }
      else
      {
        go = NGUITools.AddChild( mCardTable.gameObject, customPrefab );
      }

      ScrollingCardController card = go.GetComponent<ScrollingCardController>();

      //Register our click events
      RegisterNewCardEvents(card);
      card.SetParentController( this );

      //Init our card (whatever it returns does not matter, we should be working with our Controller)
      card.Init( mCardList.Count, contextStr );
      SetupCardData(card, contextStr);

      mCardList.Add( card );

      //ADD DRAG SCROLL VIEW
      UIDragScrollView drag = card.gameObject.AddComponent( "UIDragScrollView" ) as UIDragScrollView;
      if ( drag != null )
      {
        drag.scrollView = mScrollView;
      }   

      // Runs after the card is fully set up, so the whole widget tree of the card is shifted
      // together.
      AdjustCardDepth( card.gameObject );      

      return card;
    }

    /// <summary>
    /// Controller version of AddCard; here the card joins mCardList before Init, so Init receives
    /// the count including the new card.
    /// </summary>
    protected virtual ScrollingCardController AddCard( ObjectController controller, GameObject customPrefab = null )
    {
      GameObject go;

      if (customPrefab == null)
      {
        go = NGUITools.AddChild( mCardTable.gameObject, GetScrollingCardPrefabFromController( controller ) );
      }
      else
      {
        go = NGUITools.AddChild( mCardTable.gameObject, customPrefab );
      }

      ScrollingCardController card = go.GetComponent<ScrollingCardController>();
      
      mCardList.Add( card );

      RegisterNewCardEvents(card);
      card.SetParentController( this );

      //Init our card (whatever it returns does not matter, we should be working with our Controller)
      card.Init( mCardList.Count, controller );
      SetupCardData(card, controller.FullContextStr);
      
      //ADD DRAG SCROLL VIEW
      UIDragScrollView drag = card.gameObject.AddComponent( "UIDragScrollView" ) as UIDragScrollView;
      if ( drag != null )
      {
        drag.scrollView = mScrollView;
      }

      AdjustCardDepth( card.gameObject );

      return card;
    }

    /// <summary>
    /// Adds our event handlers
    /// </summary>
    /// <param name="c"></param>
    protected virtual void RegisterNewCardEvents( ScrollingCardController c )
    {
      //Make sure we dont over-subscribe
      DeregisterNewCardEvents( c );

      c.OnCardSelected += HandleOnCardSelected;
      c.OnCardFadedIn += HandleOnCardFadedIn;
    }

    /// <summary>
    /// Removes our recently added event handlers
    /// </summary>
    /// <param name="c"></param>
    protected virtual void DeregisterNewCardEvents( ScrollingCardController c )
    {
      c.OnCardSelected -= HandleOnCardSelected;
      c.OnCardFadedIn -= HandleOnCardFadedIn;
    }

    /// <summary>
    /// Hook for subclasses to fill a new card from its context string; the base does nothing.
    /// </summary>
    protected virtual void SetupCardData(ScrollingCardController c, string contextStr)
    {
    }

    /// <summary>
    /// With a loading prefab, creates a placeholder that waits for OnLoadReady. Otherwise it
    /// creates the real card directly and fades it in after FADE_DELAY * (index + 2), e.g. index 3
    /// waits 0.5 s. Either way the card remembers its source and index and is placed by index.
    /// </summary>
    protected virtual void AddLoadingCard( ObjectController controller, int index )
    {
      ScrollingCardController scrollController;

      if ( mLoadingCardPrefab != null )
      {
        GameObject go            = NGUITools.AddChild( mCardTable.gameObject, mLoadingCardPrefab );        
        LoadingCardController card = go.GetComponent<LoadingCardController>();
        scrollController = card;
        mLoadingCardList.Add( card );

        card.OnLoadReady += OnLoadingCardReady;
        card.IsLoading = true;
      }
      else
      {
        scrollController = AddCard( controller, null );
        scrollController.FadeIn( FADE_DELAY * ( index + 2 ) );
      }

      scrollController.ObjectController = controller;
      scrollController.LoadingCardIndex = index;

      //ADD DRAG SCROLL VIEW
      UIDragScrollView drag = scrollController.gameObject.GetOrCreateComponent<UIDragScrollView>();
      if ( drag != null )
      {
        drag.scrollView = mScrollView;
      }

      // Position depends only on index, so placeholders and later real cards line up slot for
      // slot.
      AddCardAtPosition( scrollController, index );
    }

    /// <summary>
    /// String version of AddLoadingCard; the card stores the instance string instead of a
    /// controller.
    /// </summary>
    protected virtual void AddLoadingCard( string instance, int index )
    {
      ScrollingCardController scrollController;

      if ( mLoadingCardPrefab != null )
      {
        GameObject go         = NGUITools.AddChild( mCardTable.gameObject, mLoadingCardPrefab );
        LoadingCardController card = go.GetComponent<LoadingCardController>();

        scrollController = card;
        mLoadingCardList.Add( card );

        card.OnLoadReady += OnLoadingCardReady;
        card.IsLoading = true;
      }
      else
      {
         scrollController = AddCard( instance, null );
         scrollController.FadeIn( FADE_DELAY * ( index + 2 ) );
      }

      scrollController.InstanceString = instance;
      scrollController.LoadingCardIndex = index;

      //ADD DRAG SCROLL VIEW
      UIDragScrollView drag = scrollController.gameObject.GetOrCreateComponent<UIDragScrollView>();
      if ( drag != null )
      {
        drag.scrollView = mScrollView;
      }

      AddCardAtPosition( scrollController, index );
    }

    /// <summary>
    /// Slot x is (card width + 10) * index with y fixed at 4; with a 200-wide card, index 2 sits at
    /// x = 420.
    /// </summary>
    protected virtual void AddCardAtPosition( ScrollingCardController card, int index )
    {
      Vector3 pos = card.transform.localPosition;
      pos.x = ( mCardWidth + 10.0f ) * index;
      pos.y = 4.0f;
      card.transform.localPosition = pos;
    }

    /// <summary>
    /// Removes only the first placeholder whose LoadingCardIndex matches the given card, unhooking
    /// it and destroying its object; nothing happens if none matches.
    /// </summary>
    protected virtual void DestroyLoadingCard( ScrollingCardController parentCard )
    {
      for ( int i = 0; i < mLoadingCardList.Count; i++ )
      {
        if ( mLoadingCardList[i].LoadingCardIndex == parentCard.LoadingCardIndex )
        {
          mLoadingCardList[i].OnLoadReady -= OnLoadingCardReady;
          NGUITools.Destroy( mLoadingCardList[i].gameObject );
          mLoadingCardList.RemoveAt( i );
          break;
        }
      }
    }

    /// <summary>
    /// The Contains check stops a placeholder that reports ready twice from being queued twice;
    /// enabling starts Update so the queue is processed.
    /// </summary>
    protected virtual void OnLoadingCardReady( LoadingCardController loadingCard )
    {
      if ( !mPendingLoads.Contains( loadingCard ) )
      {
        mPendingLoads.Enqueue( loadingCard );
        enabled = true;
      }
    }

    /// <summary>
    /// Builds the real card for a placeholder at the same position and index and fades it in at
    /// once. The placeholder is not destroyed here; it stays until DestroyLoadingCard removes it.
    /// </summary>
    protected virtual void ReplaceLoadingCard( LoadingCardController loadingCard )
    {
      // Unhooked first so a later OnLoadReady from this placeholder cannot queue it again.
      loadingCard.OnLoadReady -= OnLoadingCardReady;

      ScrollingCardController card;
      if ( mInstanceType == CardRequestType.Controllers )
      {
        if (mCustomPrefab != null)
        {
          card = AddCard( loadingCard.ObjectController, mCustomPrefab );
        }
        else
        {
          card = AddCard( loadingCard.ObjectController );
        }
      }
      else
      {
        DebugUtils.Assert( mInstanceType == CardRequestType.Strings, "Unknown Instance Type.  Expected String, Got ", mInstanceType );
        if (mCustomPrefab != null)
        {
          card = AddCard( loadingCard.InstanceString, mCustomPrefab );
        }
        else
        {
          card = AddCard( loadingCard.InstanceString );
        }
      }

      card.transform.localPosition  = loadingCard.gameObject.transform.localPosition;
      card.LoadingCardIndex         = loadingCard.LoadingCardIndex;
      card.FadeIn( 0.0f );
    }

    /// <summary>
    /// Computes the next free depth once and reuses it for every card. Each card's widgets are then
    /// shifted so its root widget lands on that depth: with cached depth 12 and a root depth of 3,
    /// everything moves up by 9.
    /// </summary>
    protected virtual void AdjustCardDepth( GameObject go )
    {
      if ( mCachedDepth == -1 )
      {
        mCachedDepth = NGUITools.CalculateNextDepth( gameObject );
      }

      //Get our card's widget depth
      UIWidget parentW = go.GetComponent<UIWidget>();
      if ( parentW != null )
      {
        NGUITools.AdjustDepth( go, mCachedDepth - parentW.depth );
      }
    }

    /// <summary>
    /// Resetting the frame counter makes Update wait one more frame before applying the position,
    /// even if a request is already pending.
    /// </summary>
    protected void RequestNewScrollPosition()
    {
      mSetScrollViewOverTime = true;
      mFrameCounter = 0;
      enabled = true;
    }

    private void ResetScrollViewPosition()
    {
      if ( mScrollView != null )
      {
        mScrollView.ResetPosition();
      }
    }

    /// <summary>
    /// A pending category snap wins over the saved position and is used only once. In the Update
    /// shown here, this runs only when mRememberScrollPosition is set.
    /// </summary>
    protected virtual void SetScrollPos()
    {
      if (mScrollView == null)
      {
        return;
      }

      if (mSnapToCategory)
      {
        UIPanel panel = mScrollView.GetComponent<UIPanel>();
        float viewWidth = panel.GetViewSize().x;

        float listWidth = GetTotalListWidth();

        if ( mSnapPosition > 0.0f )
        {
          // Converts the card's x into a 0..1 scroll bar value over the scrollable range. With
          // snap 420, list 1000 and view 600, 420 / 400 = 1.05 is clamped to 1.
          float sp = mSnapPosition / (listWidth - viewWidth);
          sp = Mathf.Clamp( sp, 0.0f, 1.0f );
          mScrollView.horizontalScrollBar.value = sp;
        }
        else
        {
          mScrollView.horizontalScrollBar.value = 0.0f;
        }
        
        mSnapToCategory = false;
      }
      else
      {
        float scrollValue;
        // If no value was saved under the path, the scroll bar is left where ResetPosition put it.
        if (Singleton<ClientSettingsManager>.Inst.TryGetSetting(mClientSettingsScrollPositionPath, out scrollValue))
        {
          mScrollView.horizontalScrollBar.value = scrollValue;
        }
      }
    }

    /// <summary>
    /// Choosing any card tears down the whole list, placeholders and pending loads included.
    /// </summary>
    protected virtual void HandleOnCardSelected( ScrollingCardController obj )
    {
      DestroyCardList();
    }

    /// <summary>
    /// A fade-in from a card still loading spawns its real card at the same slot. A fade-in from a
    /// real card removes the placeholder that shares its LoadingCardIndex.
    /// </summary>
    protected virtual void HandleOnCardFadedIn( ScrollingCardController obj )
    {
      if ( obj.IsLoading )
      {
        ScrollingCardController card;

        //Our card has faded out, so we should add our actual card in
        if ( mInstanceType == CardRequestType.Controllers )
        {
          card = AddCard( obj.ObjectController );
        }
        else
        {
          DebugUtils.Assert( mInstanceType == CardRequestType.Strings, "Unknown Instance Type.  Expected String, Got ", mInstanceType );
          card = AddCard( obj.InstanceString );
        }

        card.transform.localPosition  = obj.gameObject.transform.localPosition;
        card.LoadingCardIndex         = obj.LoadingCardIndex;
        card.FadeIn( 0.0f );
      }
      else
      {
        //our delay is up, destroy our card
        DestroyLoadingCard( obj );
      }      
    }

    //-- EVENT HANDLERS -----------------------------------------------------------------------------------------------

    private void HandleOnDragStarted()
    {
      // Drag start pauses placeholder replacement in Update; drag end resumes it.
      mIsScrolling = true;
    }

    private void HandleonDragFinished()
    {
      mIsScrolling = false;
    }

    //-- NGUI ANIMATION -----------------------------------------------------------------------------------------------

    public void FadeItemsIn()
    {
      // Defaults to 0, so when no loading placeholder is visible, every loading card gets a
      // staggered fade starting from the first.
      int firstVisible = 0;

      for ( int i = 0; i < mLoadingCardList.Count; i++ )
      {
        if ( mLoadingCardList[i].IsLoading && mLoadingCardList[i].IsVisibleInPanel() )
        {
          firstVisible = i;
          break;
        }
      }

      //set the cards before our first visible to a 0 start time
      int counter = 0;
      for ( int i = 0; i < firstVisible; i++ )
      {
        if ( mLoadingCardList[i].IsLoading )
        {
          mLoadingCardList[i].FadeIn( 0.0f );
        }
      }

      //Now start our fading
      for ( int i = firstVisible; i < mLoadingCardList.Count; i++ )
      {
        if ( mLoadingCardList[i].IsLoading )
        {
          // Only cards still loading get a delay step, so the stagger has no gaps: 0.2 s, 0.3 s,
          // 0.4 s and so on from the first visible one.
          mLoadingCardList[i].FadeIn( FADE_DELAY * ( counter + 2 ) );
          counter++;
        }
      }
    }

    /// <summary>
    /// The next AdjustCardDepth call recalculates the depth from the current hierarchy.
    /// </summary>
    public void ResetCachedDepth()
    {
      mCachedDepth = -1;
    }

    ////-- POOLING -----------------------------------------------------------------------------------------------------

    protected virtual void DestroyCardList()
    {
      // Each list is emptied from the front, and a null entry is still removed. Objects go to
      // DisposeDelayedManager instead of being destroyed here.
      ResetCachedDepth();

      if ( mCardList != null )
      {
        for ( ; mCardList.Count > 0; )
        {
          if ( mCardList[0] != null )
          {
            DeregisterNewCardEvents( mCardList[0] );
            Singleton<DisposeDelayedManager>.Inst.DisposeObject( mCardList[0].gameObject );
          }

          mCardList.RemoveAt( 0 );
        }
      }

      if ( mLoadingCardList != null )
      {
        for ( ; mLoadingCardList.Count > 0; )
        {
          if ( mLoadingCardList[0] != null )
          {
            DeregisterNewCardEvents( mLoadingCardList[0] );
            Singleton<DisposeDelayedManager>.Inst.DisposeObject( mLoadingCardList[0].gameObject );
          }

          mLoadingCardList.RemoveAt( 0 );
        }
      }

      // Queued placeholders now belong to disposed objects, so the queue is dropped too.
      mPendingLoads.Clear();

      if ( mRememberScrollPosition && !string.IsNullOrEmpty(mClientSettingsScrollPositionPath))
      {
        // Rounds the saved value to two decimals, e.g. 0.4567 becomes round(45.67) / 100 = 0.46.
        float scrollBarVal = Mathf.Round(mScrollView.horizontalScrollBar.value * 100) / 100;
        Singleton<ClientSettingsManager>.Inst.SetSetting(mClientSettingsScrollPositionPath, scrollBarVal);
      }
    }

    /// <summary>
    /// Scroll to a specific position
    /// </summary>
    /// <param name="itemCategory"></param>
    public virtual void SnapToCategory( string itemCategory )
    {
      // Only records the target; SetScrollPos applies it the next time it runs. A name that is not
      // found leaves the flag cleared.
      mSnapToCategory = true;
      mSnapPosition = FindCardPositionFromItemName(itemCategory);
    }

    /// <summary>
    /// Finds the position of the card from its name
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    protected virtual float FindCardPositionFromItemName(string name)
    {
      // Compares the name with each placeholder's source after removing "objects." and every "/"
      // and then dropping the last three characters. Sources shorter than three characters after
      // that would make Substring throw.
      for (int i = 0; i < mLoadingCardList.Count; i++)
      {
        string cleanName;

        if (mLoadingCardList[i].InstanceString != null)
        {
          cleanName = mLoadingCardList[i].InstanceString.Replace("objects.", string.Empty);
          cleanName = cleanName.Replace("/", string.Empty);
          cleanName = cleanName.Substring(0, cleanName.Length - 3);
        }
        else if (mLoadingCardList[i].ObjectController != null)
        {
          cleanName = mLoadingCardList[i].ObjectController.FullContextStr.Replace("objects.", string.Empty);
          cleanName = cleanName.Replace("/", string.Empty);
          cleanName = cleanName.Substring(0, cleanName.Length - 3);
        }
        else
        {
          continue;
        }

        if (name == cleanName)
        {
          return mLoadingCardList[i].transform.localPosition.x;
        }
      }

      // A miss returns -1 and clears the snap flag, so SetScrollPos falls back to the saved
      // position.
      mSnapToCategory = false;
      return -1;
    }

    /// <summary>
    /// Width runs from the table origin to the right edge of the last placeholder, e.g. x 630 plus
    /// width 200 gives 830. The loading list must be non-empty.
    /// </summary>
    protected float GetTotalListWidth()
    {
      LoadingCardController card = mLoadingCardList[mLoadingCardList.Count - 1];
      UIWidget cardPanel = card.GetComponent<UIWidget>();

      return card.transform.localPosition.x + cardPanel.width;
    }

    public virtual void Back()
    {
    }

    /// <summary>
    /// Builds three keys of the form "dialog." + key + suffix, e.g. "dialog.ShopScrPos" for key
    /// "Shop". An empty key leaves the paths unset, which disables saving in DestroyCardList.
    /// </summary>
    protected virtual void SetClientSettingsPaths(string dialogKey)
    {
      if (string.IsNullOrEmpty(dialogKey))
      {
        return;
      }

      mClientSettingsScrollPositionPath = Lib.Core.Utils.StringUtil.EmptyStringBuilder.Append("dialog.").Append(mDialogKeyRef).Append("ScrPos").ToString();
      mClientSettingsLastCategoryPath = Lib.Core.Utils.StringUtil.EmptyStringBuilder.Append("dialog.").Append(mDialogKeyRef).Append("LastCat").ToString();
      mClientSettingsLastTabPath = Lib.Core.Utils.StringUtil.EmptyStringBuilder.Append("dialog.").Append(mDialogKeyRef).Append("LastTab").ToString();
    }
  

    /// <summary>
    /// Chosen by the InitialiseCards methods; Unknown is the starting value until one of them runs.
    /// </summary>
    protected enum CardRequestType
    {
      Strings,
      Controllers,
      Dynamic,
      Unknown, 
    }
  }
}
