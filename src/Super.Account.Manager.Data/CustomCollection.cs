using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Super.Account.Manager.Data
{
	public class CustomCollection
	{
		private Dictionary<int, object> m_List;
		private Dictionary<int, List<object>> m_ListList;

		#region Properties
		public object One
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(0); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(0, value); }
		}
		public object Two
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(1); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(1, value); }
		}
		public object Three
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(2); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(2, value); }
		}
		public object Four
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(3); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(3, value); }
		}
		public object Five
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(4); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(4, value); }
		}
		public object Six
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(5); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(5, value); }
		}
		public object Seven
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(6); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(6, value); }
		}
		public object Eight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(7); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(7, value); }
		}
		public object Nine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(8); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(8, value); }
		}
		public object Ten
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.GetObject(9); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.SetObject(9, value); }
		}
		#endregion

		#region Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomCollection() 
		{
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetObject(int index)
		{
			if (m_List != null)
				if (m_List.ContainsKey(index))
					return m_List[index];
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetObject(int index, object value)
		{
			if (m_List == null)
				m_List = new Dictionary<int, object>();
			if (m_List.ContainsKey(index))
				m_List[index] = value;
			else
				m_List.Add(index, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<T> GetListObject<T>(int index)
		{
			if (m_ListList != null)
				if (m_ListList.ContainsKey(index) && m_ListList[index] != null)
					return m_ListList[index].Select(t => (T)t).ToList();
			return null;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetListObject<T>(int index, List<T> value)
		{
			if (m_ListList == null)
				m_ListList = new Dictionary<int, List<object>>();
			if (value == null)
			{
				SetListObject(index, null);
				return;
			}
			SetListObject(index, value.Select(t => (object)t).ToList());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetListObject(int l, List<object> value)
		{
			if (m_ListList == null)
				m_ListList = new Dictionary<int, List<object>>();
			if (m_ListList.ContainsKey(l))
				m_ListList[l] = value;
			else
				m_ListList.Add(l, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetObject<T>(int index, T value)
		{
			SetObject(index, (object)value);
		}
		#endregion
	}
}
