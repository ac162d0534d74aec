/*
 * Wraps one database row object and reads its Id and its added and updated timestamps by
 * reflection, using property names subclasses can override. Timestamps go through
 * DbHelper.DbToLocalTime, so callers see local time, and Update swaps in a newer row and raises
 * Updated.
 */
using System;
using System.Data.SqlClient;
using System.Data.Linq;
using Nordafen.Common.Utility;
namespace Nordafen.Common.Database
{
    public abstract class BusinessObjectBase<TDbObject> : IBusinessObject
        where TDbObject : class
    {
        public event EventHandler Updated;

        private TDbObject _dbo;
        public TDbObject Dbo { get { return _dbo; } }

        public virtual string AddedTimeProperty { get { return @"AddedTime"; } }

        public virtual string UpdateTimeProperty { get { return @"UpdatedTime"; } }

        /// <summary>
        /// The wrapped type needs a public int property named Id, or this getter throws.
        /// </summary>
        public int Id { get { return (int)_dbo.GetType().GetProperty(@"Id").GetValue(_dbo, null); } }

        public DateTime AddedTime { get { return DbHelper.DbToLocalTime((DateTime)_dbo.GetType().GetProperty(AddedTimeProperty).GetValue(_dbo, null)); } }

        public DateTime UpdatedTime { get { return DbHelper.DbToLocalTime((DateTime)_dbo.GetType().GetProperty(UpdateTimeProperty).GetValue(_dbo, null)); } }

        public BusinessObjectBase(TDbObject dbo)
        {
            _dbo = dbo;
        }

        public virtual void Update(TDbObject dbo)
        {
            _dbo = dbo;
            if (Updated != null)
                Updated(this, EventArgs.Empty);
        }

    }
}
