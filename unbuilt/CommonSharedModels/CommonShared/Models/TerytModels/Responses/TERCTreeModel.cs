/*
 * Node of a territorial tree with id, name, type and level, linked up to its parent and down to
 * its children.
 */
using System;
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
