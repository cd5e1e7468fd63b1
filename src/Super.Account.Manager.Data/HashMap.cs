using System;
using System.Collections.Generic;

namespace Super.Account.Manager.Data
{
	/// <summary>
	/// Key, Value formatında obje dönebilmek için kullanılır.
	/// </summary>
	public class HashMap
	{
		/// <summary>
		/// Created on the first Put. Until then Get treats the map as empty.
		/// </summary>
		private Dictionary<string, Object> m_HashMap;

		/// <summary>
		/// HashMap sinifi
		/// </summary>
		public HashMap() 
		{
		}

		/// <summary>
		/// Liste içerisinden istenilen objeyi bulur.
		/// </summary>
		/// <param name="key">objenin key'i</param>
		/// <returns>HashMap içerisinden bulunan obje, aksi taktirde null.</returns>
		public Object Get(string key)
		{
			// A null key returns null before the first Put, but throws ArgumentNullException once
			// the dictionary exists.
			if (m_HashMap != null)
				if (m_HashMap.ContainsKey(key))
					return m_HashMap[key];
			return null;
		}

		/// <summary>
		/// İstenilen key ile objeyi list'e koyar.
		/// </summary>
		/// <param name="key">Key</param>
		/// <param name="value">Obje</param>
		public void Put(string key, object value)
		{
			if (m_HashMap == null)
				m_HashMap = new Dictionary<string, object>();
			// An existing key is overwritten instead of throwing as Dictionary.Add would.
			if (m_HashMap.ContainsKey(key) == true)
				m_HashMap[key] = value;
			else
				m_HashMap.Add(key, value);
		}
	}
}
