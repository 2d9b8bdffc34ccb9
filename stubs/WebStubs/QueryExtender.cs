// Stand-in for QueryExtender (System.Web.Extensions 4), which Mono lacks.
using System.Collections.Generic;
using System.ComponentModel;

namespace System.Web.UI.WebControls
{
    public class QueryExtender : Control
    {
        public string TargetControlID { get; set; }
    }
}
