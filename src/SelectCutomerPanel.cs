/*
 * Lists the clients for the current customer ID six per page, filtered by the search field, and
 * passes the picked client to a caller. Each search edit, page arrow or page-number entry sets
 * pageIndex and asks PCController.personalGetCustomerClients for that page. SearchCallBack then
 * stores the items and total, recomputes pageCount, and drives Refresh and IsShowPageButton. Rows
 * come from a pool of six prefab instances built in Init and named by their index, which ClickBack
 * parses to find the picked item. OpenPanel sets CallBackHandle, and Open and Close slide and
 * stretch the panel with DOTween.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System;
using JsonProductData;

public class SelectCutomerPanel : UIBase
{
    public Button closeBtn;
    public InputField searchInput;
    public Button addBtn;
	public GameObject customItemPrefab;
	public Transform viewParent;
	public GameObject nextPage;
	public GameObject previousPage;
	public InputField inputIndex;
	public Text PageCountText;
	int pageCount { get; set; }
	private List<ButtonNode> _buttonPool;
	private int pageIndex = 1;
	private int dataCount = 0;

	private List<ClientsResponseData> Items { get; set; }

	void PreviousPage(GameObject go)
	{
		// The post-decrement compares the old value, so from page 1 this stays 1.
		pageIndex = pageIndex-- > 1 ? pageIndex : 1;
		// The request reuses the current search text and asks for 6 items, the same number of rows
		// the pool holds.
		PCController.pcController.personalGetCustomerClients(ZFTools.GetCustomerID(), searchInput.text, SearchCallBack, 6, pageIndex);
	}

	void NextPage(GameObject go)
	{
		// The post-increment compares the old value: with pageCount 3, page 2 becomes 3, while
		// page 3 stays 3 instead of going to 4.
		pageIndex = pageIndex++ >= pageCount ? pageCount : pageIndex;
		PCController.pcController.personalGetCustomerClients(ZFTools.GetCustomerID(), searchInput.text, SearchCallBack, 6, pageIndex);
	}

	public void RefeshPage()
	{
		pageIndex = 1;
		PCController.pcController.personalGetCustomerClients(ZFTools.GetCustomerID(), searchInput.text, SearchCallBack, 6, pageIndex);
	}

    public override void Init()
    {
        closeBtn.onClick.AddListener(() => {
			Close();
        });
		EventTriggerListener.Get(nextPage).onClick = NextPage;
		EventTriggerListener.Get(previousPage).onClick = PreviousPage;

        searchInput.onValueChanged.AddListener((n) => {
			// Typing a search restarts at page 1; paging and the page field keep the search string.
			pageIndex = 1;
			PCController.pcController.personalGetCustomerClients(ZFTools.GetCustomerID(), n, SearchCallBack, 6, 1);
        });
        addBtn.onClick.AddListener(() => {
			Close();
			UIBaseManger.GetWindow<CreateDesignCustomerPanel>().Open("");
        });
		// Out-of-range numbers are clamped: with pageCount 4, typing 9 loads page 4 and typing 0
		// or -2 loads page 1.
		inputIndex.onEndEdit.AddListener((string a) => {
			// Empty or non-numeric text requests nothing.
			int index;
			if (!int.TryParse(inputIndex.text, out index))
			{
				return;
			}
			if(index <= 0)
			{
				pageIndex = 1;
				PCController.pcController.personalGetCustomerClients(ZFTools.GetCustomerID(), searchInput.text, SearchCallBack, 6, 1);
			}
			else if(index <= pageCount)
			{
				pageIndex = index;
				PCController.pcController.personalGetCustomerClients(ZFTools.GetCustomerID(), searchInput.text, SearchCallBack, 6, pageIndex);
			}
			else if(index > pageCount)
			{
				pageIndex = pageCount;
				PCController.pcController.personalGetCustomerClients(ZFTools.GetCustomerID(), searchInput.text, SearchCallBack, 6, pageIndex);
			}
		});
		// The pool must exist before any response arrives, because Refresh writes into it by item
		// index.
		CreateButtonPool(6);
    }

	void Initialize()
	{
		previousPage.SetActive(false);
		nextPage.SetActive(false);
		pageIndex = 1;
		// Both arrows start hidden, and IsShowPageButton shows them only once a response reports
		// more than one page.
		PCController.pcController.personalGetCustomerClients(ZFTools.GetCustomerID(), searchInput.text, SearchCallBack, 6, 1);
	}

	void SearchCallBack(bool state, GetCustomerClientsData data)
	{
		// The Unity null check drops responses that arrive after the panel is destroyed, and
		// inactive panels ignore them too.
		if (this != null && gameObject.activeSelf)
		{
			if (data.IsOperationSuccess)
			{
				dataCount = data.Result.RecordCount;
				Items = data.Result.Items;
				// This is a ceiling division by the page size: 13 records give 18 / 6 = 3 pages,
				// and 0 records give 0, raised to 1.
				pageCount = Mathf.Max(1, (dataCount + 5) / 6);
				PageCountText.text = "/" + pageCount + "页";
				inputIndex.text = pageIndex.ToString();
				Refresh();
				IsShowPageButton();
			}
		}
	}

	void Refresh()
	{
		// An empty result hides every row; a null result leaves the previous rows visible.
		if (Items != null)
		{
			// Item i is written into pooled row i, so a row's name string equals its item's index
			// within the current page.
			for (int i = 0; i < Items.Count; i++)
			{
				_buttonPool[i].name.text = Items[i].Name;
				_buttonPool[i].timer.text = Items[i].CreatedOn;
				_buttonPool[i].item.SetActive(true);
				//add click handle
				EventTriggerListener.Get(_buttonPool[i].item).onClick = ClickBack;
			}
			for (int i = Items.Count; i < _buttonPool.Count; i++)
			{
				_buttonPool[i].item.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 单项点击回调函数
	/// </summary>
	void ClickBack(GameObject go)
	{
		// The row name is the index set in CreateButtonPool, so it picks from the current page's
		// Items; a click on a stale row beyond Items.Count shows the retry tip.
		int index = int.Parse(go.name);
		if (CallBackHandle != null && Items.Count > index)
		{
			CallBackHandle(Items[index]);
			Close();
		}
		else
		{
			ZFTools.AlertTips("请重新选择客户", 1.0f);
		}
	}

	public class ButtonNode
	{
		public GameObject item;
		public Text timer;
		public Text name;
	}

	/// <summary>
	/// 是否显示上一页下一页按钮
	/// </summary>
	void IsShowPageButton()
	{
		// With a single page neither arrow is changed here, so their state comes from Initialize
		// or an earlier response.
		if (pageCount > 1)
		{
			if (pageIndex <= 1)
			{
				previousPage.SetActive(false);
				nextPage.SetActive(true);
			}
			else if (pageIndex >= pageCount)
			{
				nextPage.SetActive(false);
				previousPage.SetActive(true);
			}
			else
			{
				previousPage.SetActive(true);
				nextPage.SetActive(true);
			}
		}
	}

	private bool CreateButtonPool(int count)
	{
		if (customItemPrefab == null)
		{
			return false;
		}
		if (_buttonPool == null)
		{
			_buttonPool = new List<ButtonNode>();
		}

		// Starting from the current pool size means repeated calls only add missing rows; without
		// a prefab it returns false and the pool stays null.
		for (int i = _buttonPool.Count; i < count; i++)
		{
			GameObject go = GameObject.Instantiate(customItemPrefab);
			go.name = i.ToString();
			Transform root = go.transform;
			// The parent is set keeping world position, so local rotation and scale are reset
			// afterwards to match the layout.
			root.SetParent(viewParent, true);
			root.localEulerAngles = Vector3.zero;
			root.localScale = Vector3.one;
			Text name = root.Find("Name").GetComponent<Text>();
			Text timer = root.Find("Time").GetComponent<Text>();
			ButtonNode node = new ButtonNode();
			node.item = go;
			node.name = name;
			node.timer = timer;
			_buttonPool.Add(node);

		}

		for (int i = 0; i < _buttonPool.Count; i++)
		{
			_buttonPool[i].item.SetActive(false);
		}
		return true;
	}

	/// <summary>
	/// 打开窗口
	/// </summary>
	public override void Open(string str)
	{
		base.Open(str);
		// The panel starts flattened to zero height and 200 units up, then both tweens bring it to
		// rest over 0.3 seconds.
		transform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
		transform.localPosition = new Vector3(00, 200f, 00);
		transform.DOLocalMoveY(0.0f, 0.3f).SetEase(Ease.OutQuad);
		transform.DOScaleY(1.0f, 0.3f);
		Initialize();
	}

	/// <summary>
	/// Open does not clear this field, so a handler set by an earlier OpenPanel stays in use.
	/// </summary>
	public Action<ClientsResponseData> CallBackHandle;

	public void OpenPanel(Action<ClientsResponseData> callback)
	{
		base.Open(JsonValue);
		Initialize();
		transform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
		transform.localPosition = new Vector3(00, 200f, 00);
		transform.DOLocalMoveY(0.0f, 0.3f).SetEase(Ease.OutQuad);
		transform.DOScaleY(1.0f, 0.3f);
		CallBackHandle = callback;
	}

	/// <summary>
	/// 关闭窗口
	/// </summary>
	public override void Close()
	{
		if(this.gameObject.activeSelf)
        {
            transform.DOLocalMoveY(200f, 0.3f).SetEase(Ease.OutQuad);
            var tw = transform.DOScaleY(0.0f, 0.3f);
            // Scale and position are restored only after the closing tween ends, so the next Open
            // starts from a known transform; an inactive panel closes at once without animating.
            tw.OnComplete(() =>
            {
                transform.localScale = Vector3.one;
                transform.localPosition = new Vector3(0, 0, 0);
                base.Close();
            });
		}
        else
        {
            base.Close();
        }
        
	}
}
