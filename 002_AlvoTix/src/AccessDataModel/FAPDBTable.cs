/*
 * Base of the records that FAPCrud writes: the record's class names the table, and its public
 * properties, in declaration order, name the columns.
 */
using System.Collections.Generic;
using System.Linq;

namespace AccessDataModel
{
    public abstract class FAPDBTable
    {
        /// <summary>
        /// The public property names in declaration order, ID first, so that FAPCrud, which leaves
        /// ID out, does not end its column list on a comma.
        /// </summary>
        public List<string> GetFields()
        {
            return GetType().GetProperties().Select(p => p.Name).ToList();
        }
    }
}
