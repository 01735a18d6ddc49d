/*
 * Holds the data for one pager entry: its text, target page index and page size, a disabled flag
 * and a PagerItemType. Each internal property reads and writes its own backing field, so values
 * can still change after construction.
 */
using System;

namespace MvcToolbox
{
	class PagerItem
	{
		/// <summary>
		/// Assigns each argument through its property setter with no checks, so null text or a
		/// negative index or size is stored exactly as passed.
		/// </summary>
		public PagerItem(string text, int pageIndex, int pageSize, bool disabled, PagerItemType type)
		{
			this.Text = text;
			this.PageIndex = pageIndex;
			this.PageSize = pageSize;
			this.Disabled = disabled;
			this.Type = type;
		}

		string mText;
		internal string Text
		{
			get { return this.mText; }
			set { this.mText = value; }
		}

		int mPageIndex;
		internal int PageIndex
		{
			get { return this.mPageIndex; }
			set { this.mPageIndex = value; }
		}

		int mPageSize;
		internal int PageSize
		{
			get { return this.mPageSize; }
			set { this.mPageSize = value; }
		}

		bool mDisabled;
		internal bool Disabled
		{
			get { return this.mDisabled; }
			set { this.mDisabled = value; }
		}

		PagerItemType mType;
		internal PagerItemType Type
		{
			get { return this.mType; }
			set { this.mType = value; }
		}
	}
}
