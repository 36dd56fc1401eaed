using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Security.Cryptography; 

namespace DataQuery
{
    /// <summary>
    /// Public fields with no checks; Type is a raw integer code.
    /// </summary>
    public class NodeClass
    {  //节点栏目类
       public int Id;
	   public string Name;
	   public int Type;
    }
}
