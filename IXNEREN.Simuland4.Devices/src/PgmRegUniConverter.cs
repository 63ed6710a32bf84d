/*
 * Base for two-way mappers between raw register integers and typed values. Both default methods
 * throw ArgumentException naming the concrete type and method, which derived classes reach for any
 * input they do not map.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public abstract class PgmRegUniConverter
	{
		protected
		PgmRegUniConverter( )
		{
			// none
		}

		public
		virtual int Object2Int( object o )
		{
			throw new ArgumentException( string.Format( "{0}::{1}", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name ) );
		}

		public
		virtual object Int2Object( int i )
		{
			throw new ArgumentException( string.Format( "{0}::{1}", this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name ) );
		}
	}//PgmRegUniConverter
}
