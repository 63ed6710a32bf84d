using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TopologyGraphic.Global
{
    /// <summary>
	/// Logical connection component of device to device
    /// With additional parameters if exists
	/// </summary>
	public class Connection
    {
        /// <summary>
        /// Initialize members for port parameters
        /// </summary>
        public Connection()
        {
            this.HeadPort = "";
            this.TailPort = "";
        }
        /// <summary>
        /// Head of the connection
        /// Have to derived directly from IDevice interface
        /// It couldn't be calculated as COMPACT_OCTET + PORT
        /// </summary>
        public IDevice Head { get; set; }
        /// <summary>
        /// Tail of the connection
        /// Have to derived directly from IDevice interface
        /// It couldn't be calculated as COMPACT_OCTET + PORT
        /// </summary>
        public IDevice Tail { get; set; }
        /// <summary>
        /// Head port connection point
        /// </summary>
        public string HeadPort { get; set; }
        /// <summary>
        /// Tail port connection point
        /// </summary>
        public string TailPort { get; set; }
    }


    #region Class: IEqualityComparer<Connection> 

    /// <summary>
    /// Compares connections regardless of their direction
    /// </summary>
    public class ConnectionComparer : System.Collections.Generic.IEqualityComparer<Connection>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool Equals(Connection x, Connection y)
        {
            //Compare by reference
            if (Object.ReferenceEquals(x, y)) return true;

            //Ensure that any property is null
            if (x == null || y == null)
                return false;

            #region ORing comparison
            /*Loop logic ORing is used, because ports are in different position on another memory address.
            * At first the function checks for LineSource and then when it is exchanged
            * First you need to check the logic about the A Head in comparing model. 
            * If there's a condition that A head and B head are different
            * Another test with changed A with B will be performed.
			*/
            IDevice Head = null;
            IDevice Tail = null;
            string HeadPort = null;
            string TailPort = null;
            // Pass 0 compares y as given, pass 1 with y reversed, so A-B matches B-A.
            for (int k = 0; k < 2; k++)
            {
                switch (k)
                {
                    case 0:
                        Head = y.Head;
                        Tail = y.Tail;
                        HeadPort = y.HeadPort;
                        TailPort = y.TailPort;
                        break;
                    case 1:
                        Head = y.Tail;
                        Tail = y.Head;
                        HeadPort = y.TailPort;
                        TailPort = y.HeadPort;
                        break;
                }

                if (x.Head.Equals(Head) && x.Tail.Equals(Tail))
                {
                    // An empty or null port matches only another empty or null port.
                    if (x.HeadPort != null && x.HeadPort != "")
                    {
                        if (!x.HeadPort.Equals(HeadPort))
                        {
                            //the concern is about, that the condition didn't be touch the Tail comparing and then it's not necessary to compare all
                            continue;
                        }
                    }
                    else if (HeadPort != null && HeadPort != "")
                    {
                        continue;
                    }
                    if (x.TailPort != null && x.TailPort != "")
                    {
                        if (!x.TailPort.Equals(TailPort))
                        {
                            continue;
                        }
                    }
                    else if(TailPort != null && TailPort != "")
                    {
                        continue;
                    }
                    return true;
                }
            }
            #endregion
            return false;
        }


        /// <summary>
        /// Gets the hash code for the Connection.
        ///</summary>
        ///<param name="conn">Item to get a hash-code for.</param>
        ///<returns>The hash code for the Connection.</returns>
        public int GetHashCode(Connection conn)
        {
            // XOR of all four parts gives reversed connections the same hash, as Equals needs.
            if (conn == null) return 0;
            int hash = (conn.Head == null) ? 0 : conn.Head.GetHashCode();
            hash ^= (conn.Tail == null) ? 0 : conn.Tail.GetHashCode();
            hash ^= (conn.HeadPort ?? "").GetHashCode();
            hash ^= (conn.TailPort ?? "").GetHashCode();

            return hash;
        }
    }
    #endregion
}
