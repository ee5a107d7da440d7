/*
 * Builds a flat, searchable list from a navigation menu tree. It walks the tree depth first, adds
 * each leaf page, then adds that page's visible parameter labels and its search texts. Each entry
 * keeps the chain of menu items that leads to it. Visibility and labels come from UiHelper,
 * evaluated against the device data and context given to the constructor. Filtering is a
 * case-insensitive substring match on the labels.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ZALVAREN.EddDtmSuite.Runtime;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.WebAPP
{

	public class WebPageSearchModel
	{
		private DtmContext _context;
		private Pages _pages;
		private InstanceVariables _devData;
		private TextProvider _dictionary;
		private Parameters _parameterList;
		/// <summary>
		/// Filled only by CreateSearchListItems and never cleared, so a second call appends the
		/// same entries again.
		/// </summary>
		private List<SearchListItem> _searchListItems;
		private bool _isPlicsLightMenuType;


		public WebPageSearchModel(DtmContext context, Pages pages, InstanceVariables devData, TextProvider dictionary, Parameters parameterList, bool isPlicsLightMenuType)
		{
			this._context = context;
			this._pages = pages;
			this._devData = devData;
			this._dictionary = dictionary;
			this._parameterList = parameterList;
			this._searchListItems = new List<SearchListItem>();
			this._isPlicsLightMenuType = isPlicsLightMenuType;
		}

		/// <summary>
		/// The root itself is never listed; each top-level child starts with an empty route.
		/// </summary>
		public void CreateSearchListItems(NavMenuItem root)
		{
			foreach (NavMenuItem item in root.Children)
			{
				CheckNavItem(item, new List<SearchListItem>());
			}
		}

		/// <summary>
		/// The new page entry is added to the route it references, so its RouteItems ends with
		/// itself. Example: root→A→B with B a leaf gives B the route [A, B]. Parameter entries of B
		/// share that same list.
		/// </summary>
		private void CheckNavItem(NavMenuItem item, List<SearchListItem> parentRouteItems)
		{
			// Item
			SearchListItem page = new SearchListItem() { NavigationItem = item, Label = item.Label, RouteItems = parentRouteItems, ItemKind = ItemKind.Page };
			parentRouteItems.Add(page);

			if (item.Children.Count == 0)
			{
				this._searchListItems.Add(page);
				CheckPageParameter(item, parentRouteItems);
			}
			else
			{
				foreach (NavMenuItem child in item.Children)
				{
					// Each child gets its own copy of the route, so siblings do not see each
					// other's entries.
					List<SearchListItem> routes = new List<SearchListItem>();
					routes.AddRange(parentRouteItems);
					CheckNavItem(child, routes);
				}
			}
		}

		private void CheckPageParameter(NavMenuItem navigationItem, List<SearchListItem> parentRouteItems)
		{
			int intNodeBlockNo = 0;
			int blockCount = 0;
			string strBlockType = "";

			// Only pages in the page collection whose name equals the menu item ID contribute
			// parameters or search texts.
			Page page = this._pages.getPageByName(navigationItem.Id);
			if (page == null)
			{
				return;
			}

			int? firmwareVersion = null;
			InstanceVariable v = this._devData.GetVariable("FirmwareVersion");
			if (v != null)
			{
				firmwareVersion = v.ValueInt;
			}
			DtmMethodsBase fh = DtmMethodsBase.GetFunctionsByNamespace(this._context.FunctionNameSpace);
			DtmMethodArgument m = new DtmMethodArgument(this._devData, this._context, this._dictionary, intNodeBlockNo, this._parameterList);

			foreach (PageElement item in page.PageElements)
			{
				strBlockType = "";
				Parameter parameter = this._parameterList.Items.GetItemByName(item.ID);
				// Elements without a parameter are skipped unless they are check boxes, list
				// boxes, Wochentage or time pickers.
				if (parameter == null && item.Type != PageElement.InputFieldType.CheckBox && item.Type != PageElement.InputFieldType.ListBox && item.Type != PageElement.InputFieldType.Wochentage && item.Type != PageElement.InputFieldType.TimePicker)
				{
					continue;
				}
				if (parameter != null)
				{
					// The firmware filter is applied only when the device data has a
					// "FirmwareVersion" variable.
					if (firmwareVersion != null)
					{
						if (!parameter.CheckVersion(firmwareVersion.Value))
						{
							continue;
						}
					}
				}

				if (parameter != null)
				{
					ElementPropertyConst traceBase = parameter.PropertyList.GetItemByName("BlockType") as ElementPropertyConst;
					if (traceBase != null)
					{
						strBlockType = traceBase.ConstValue;
					}
					else
					{
						strBlockType = "";
					}
				}
				ElementProperty nbn = item.PropertyList.GetItemByName("NodeBlockNo");
				if (nbn != null)
				{
					// blockCount stays 0 throughout, so NodeBlockNo is always evaluated for block
					// 0.
					intNodeBlockNo = (int)nbn.GetValue(this._context, this._devData, this._dictionary, strBlockType, blockCount, this._parameterList);
				}
				else
				{
					intNodeBlockNo = 0;
				}

				string label = UiHelper.GetPageElementLabel(intNodeBlockNo, strBlockType, item, parameter, this._context, this._pages, this._devData, this._dictionary, this._parameterList);

				// Elements with an empty label are never listed and are not checked for
				// visibility.
				if (!string.IsNullOrEmpty(label))
				{
					int nbn1 = 0;
					ElementProperty nbn1Property = item.PropertyList.GetItemByName("NodeBlockNo");
					if (nbn1Property != null)
					{
						nbn1 = (int)nbn1Property.GetValue(this._context, this._devData, this._dictionary, strBlockType, blockCount, this._parameterList);
					}

					bool pageEnabled = true;
					bool pageVisible = true;
					// m is replaced per listed element, so the search-text checks below use the
					// argument from the last element that got this far, or the block-0 argument
					// built above.
					m = new DtmMethodArgument(this._devData, this._context, this._dictionary, nbn1, this._parameterList, page.Name);

					m.ValueToCheck = item.ID;
					UiHelper.GetPageElementVisibility(m, ref pageEnabled, ref pageVisible, nbn1, item, this._parameterList, this._context);
					if (!pageVisible)
					{
						continue;
					}
					SearchListItem searchItem = new SearchListItem() { NavigationItem = navigationItem, Label = label, RouteItems = parentRouteItems, ItemKind = ItemKind.Parameter };
					this._searchListItems.Add(searchItem);
				}
			}

			foreach (SearchText searchText in page.SearchTextList)
			{
				bool visible = true;
				if (!string.IsNullOrEmpty(searchText.VisibleFunction))
				{
					// The visibility function must return a bool; the default passed is true.
					visible = (bool)fh.InvokeFunction(searchText.VisibleFunction, m, true);
				}

				if (visible)
				{
					// Search texts list the page itself (ItemKind.Page) under a translated label.
					SearchListItem pageSearchItem = new SearchListItem() { NavigationItem = navigationItem, Label = this._dictionary.Text(searchText.TextId), ItemKind = ItemKind.Page, RouteItems = parentRouteItems };
					this._searchListItems.Add(pageSearchItem);
				}
			}

		}

		public SearchListItem[] GetFilteredList(string searchText)
		{
			List<SearchListItem> filteredList = new List<SearchListItem>();
			if (!string.IsNullOrEmpty(searchText))
			{
				// A null or empty search text returns an empty array, not the whole list.
				filteredList = this._searchListItems.Where(item => item.Label.ToLower().Contains(searchText.ToLower())).ToList();
			}
			return filteredList.ToArray();
		}

		public SearchListItem[] GetSearchItemsList()
		{
			// Returns a new array; the internal list is not exposed.
			return this._searchListItems.ToArray();
		}
	}

	public class NavMenuItem
	{
		public string Id { get; set; }
		public string Label { get; set; }
		public List<NavMenuItem> Children { get; set; }

		public NavMenuItem()
		{
			this.Id = string.Empty;
			this.Label = string.Empty;
			this.Children = new List<NavMenuItem>();
		}

		/// <summary>
		/// Appends a new item to parent.Children and returns it, so calls can be chained to build
		/// the tree.
		/// </summary>
		public static NavMenuItem Add(NavMenuItem parent, string id, string label)
		{
			NavMenuItem item = new NavMenuItem()
			{
				Id = id,
				Label = label
			};
			parent.Children.Add(item);

			return item;
		}
	}

	/// <summary>
	/// RouteItems is shared between a page entry and its parameter entries, so changing one list
	/// changes all of them.
	/// </summary>
	[DebuggerDisplay("Label={Label}, ItemKind={ItemKind} Route={RouteItems.Count}")]
	public class SearchListItem
	{
		public NavMenuItem NavigationItem { get; set; }
		public string Label { get; set; }
		public List<SearchListItem> RouteItems { get; set; }
		public ItemKind ItemKind { get; set; }
	}

}
