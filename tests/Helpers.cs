using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FennoVik;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// Starts TreeSharp's main window on a report of example/, as the program is started from that
	/// folder, and reaches the controls it joins.
	/// </summary>
	public class AppFixture
	{
		public static readonly string Example = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../example"));
		protected TreeSharp.FormMain form;
		protected GRControl grc;
		protected GControl gc;
		protected TreeDB tree;
		protected GControlGraph gcg;
		protected Graph graph;
		static Timer closer;
		/// <summary>
		/// The type names of the boxes CloseDialogs closed.
		/// </summary>
		public static System.Collections.ArrayList Closed = new System.Collections.ArrayList();

		[SetUp]
		public void GoToExample()
		{
			Environment.CurrentDirectory = Example;
			CloseDialogs();
		}
		[TearDown]
		public void CloseForm()
		{
			if (form != null) form.Dispose();
			form = null;
		}

		/// <summary>
		/// Closes every modal box (TreeDB.Fill's message, the About box) shortly after it opens.
		/// </summary>
		public static void CloseDialogs()
		{
			if (closer != null) return;
			closer = new Timer();
			closer.Interval = 50;
			closer.Tick += delegate {
				foreach (Form f in Application.OpenForms)
					if (f.Modal) { Closed.Add(f.GetType().Name); f.Close(); break; }
			};
			closer.Start();
		}

		protected void Start(string report)
		{
			form = new TreeSharp.FormMain(report == null ? new string[0] : new string[] {report});
			form.Show();
			Application.DoEvents();
			grc = Get<GRControl>(form, "grControl1");
			gc = Get<GControl>(grc, "gControl1");
			tree = Get<TreeDB>(gc, "treeDB1");
			gcg = Get<GControlGraph>(gc, "gControlGraph1");
			graph = gcg.graph1;
		}
		protected void Click(string button)
		{
			Get<ToolStripButton>(gc, button).PerformClick();
			Application.DoEvents();
		}
		protected TreeNode Root
		{
			get {return Get<TreeView>(tree, "treeView1").Nodes[0];}
		}
		protected void Select(TreeNode n)
		{
			n.TreeView.SelectedNode = n;
			Application.DoEvents();
		}
		protected DataTable Grid
		{
			get {return (DataTable)graph.DGrid.DataSource;}
		}

		/// <summary>
		/// A field of o or of its bases, whatever its access.
		/// </summary>
		public static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new ArgumentException(name);
		}
		public static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);
		}

		/// <summary>
		/// The example database's own answer, to compare the tree's sums with.
		/// </summary>
		public static double Sum(string region, string product, string month = "%")
		{
			using (OdbcConnection c = new OdbcConnection("Driver=SQLite3;Database=" + Path.Combine(Example, "sales.db")))
			{
				c.Open();
				OdbcCommand cmd = c.CreateCommand();
				cmd.CommandText = "SELECT TOTAL(Amount) FROM Sales WHERE Region LIKE ? AND Product LIKE ? AND Month LIKE ?";
				cmd.Parameters.AddWithValue("r", region ?? "%");
				cmd.Parameters.AddWithValue("p", product ?? "%");
				cmd.Parameters.AddWithValue("m", month);
				return Convert.ToDouble(cmd.ExecuteScalar());
			}
		}
	}
}
