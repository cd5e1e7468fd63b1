/*
 * Keeps untyped values by integer slot in two dictionaries that are created on first write: one
 * for single objects and one for lists held as List<object>. The properties One to Ten read and
 * write slots 0 to 9 of the single-object dictionary, so setting One and then calling GetObject(0)
 * returns the same value. Reading a slot that was never written returns null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Super.Account.Manager.Data
{
	public class CustomCollection
	{
		private Dictionary<int, object> m_List;
		private Dictionary<int, List<object>> m_ListList;

		#region Properties
		public object One
		{
			get { return this.GetObject(0); }
			set { this.SetObject(0, value); }
		}
		public object Two
		{
			get { return this.GetObject(1); }
			set { this.SetObject(1, value); }
		}
		public object Three
		{
			get { return this.GetObject(2); }
			set { this.SetObject(2, value); }
		}
		public object Four
		{
			get { return this.GetObject(3); }
			set { this.SetObject(3, value); }
		}
		public object Five
		{
			get { return this.GetObject(4); }
			set { this.SetObject(4, value); }
		}
		public object Six
		{
			get { return this.GetObject(5); }
			set { this.SetObject(5, value); }
		}
		public object Seven
		{
			get { return this.GetObject(6); }
			set { this.SetObject(6, value); }
		}
		public object Eight
		{
			get { return this.GetObject(7); }
			set { this.SetObject(7, value); }
		}
		public object Nine
		{
			get { return this.GetObject(8); }
			set { this.SetObject(8, value); }
		}
		public object Ten
		{
			get { return this.GetObject(9); }
			set { this.SetObject(9, value); }
		}
		#endregion

		#region Constructors
		public CustomCollection() 
		{
		}

		#endregion

		#region Methods

		public object GetObject(int index)
		{
			if (m_List != null)
				if (m_List.ContainsKey(index))
					return m_List[index];
			return null;
		}

		public void SetObject(int index, object value)
		{
			if (m_List == null)
				m_List = new Dictionary<int, object>();
			if (m_List.ContainsKey(index))
				m_List[index] = value;
			else
				m_List.Add(index, value);
		}

		/// <summary>
		/// Builds a new list on each call by casting every stored element to T; a mismatched type
		/// throws InvalidCastException, e.g. a list stored from List&lt;int&gt; read as
		/// List&lt;long&gt; fails when unboxing.
		/// </summary>
		public List<T> GetListObject<T>(int index)
		{
			if (m_ListList != null)
				if (m_ListList.ContainsKey(index) && m_ListList[index] != null)
					return m_ListList[index].Select(t => (T)t).ToList();
			return null;
		}


		public void SetListObject<T>(int index, List<T> value)
		{
			if (m_ListList == null)
				m_ListList = new Dictionary<int, List<object>>();
			// A null list is stored as null rather than skipped, so GetListObject then returns
			// null for that slot.
			if (value == null)
			{
				SetListObject(index, null);
				return;
			}
			SetListObject(index, value.Select(t => (object)t).ToList());
		}

		private void SetListObject(int index, List<object> value)
		{
			if (m_ListList == null)
				m_ListList = new Dictionary<int, List<object>>();
			if (m_ListList.ContainsKey(index))
				m_ListList[index] = value;
			else
				m_ListList.Add(index, value);
		}

		public void SetObject<T>(int index, T value)
		{
			// The cast to object selects the non-generic overload instead of calling this method
			// again.
			SetObject(index, (object)value);
		}
		#endregion
	}
}
