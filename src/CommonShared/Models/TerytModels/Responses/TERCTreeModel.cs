/*
 * Node of a territorial tree with an id, name, type and level. It links up through Parent and down
 * through Children, and Children starts null.
 */
using System.Collections.Generic;

namespace CommonShared.Models.TerytModels.Responses
{
    public class TERCTreeModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }     

        public string Level { get; set; }      
        
        public TERCTreeModel Parent { get; set; }

        public List<TERCTreeModel> Children { get; set; }
    }
}
