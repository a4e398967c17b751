/*
 * Appends byte chunks into one array, reallocating it and copying all earlier bytes on each Add.
 */
using System;
using System.Collections.Generic;

namespace ServerHelper {
	internal class MyByteArray {
		private byte[] m_by;


		public MyByteArray()
		{
			m_by = null;
		}

		public void Add(byte[] bys)
		{
			if(m_by == null){
				m_by = new byte[bys.Length];
				bys.CopyTo(m_by,0);
			}
			else{
				byte[] by_t = new byte[m_by.Length];
				m_by.CopyTo(by_t,0);

				m_by = new byte[by_t.Length + bys.Length];

				by_t.CopyTo(m_by,0);
				bys.CopyTo(m_by,by_t.Length);
			}
		}

		public byte[] GetData()
		{
			// Returns null if Add was never called. It returns the internal array, not a copy.
			return m_by;
		}
	}
}
