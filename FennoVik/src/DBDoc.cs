/*
 * Holds a report definition kept in a .trees XML file: a connection string, a SQL tail, a measure
 * expression with its caption, and the chosen and unchosen DField lists. Open reads the XML tag by
 * tag, while Save writes the object through XmlSerializer, so its public fields and read/write
 * properties set the file format. The GetSql methods build SELECT and GROUP BY text from Fields,
 * NFieldDesc and Out. FillDS connects with OleDb or falls back to ODBC, runs those queries and
 * fills DTab. In pivot mode it reshapes the rows into one value column per key, as Import does for
 * a DTab that is already loaded.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace FennoVik
{
	/// <summary>
	/// A field entry where Name is the SQL expression selected and Desc is its column alias.
	/// Selected decides whether Open puts it in Fields or BaseFields.
	/// </summary>
	[Serializable()]public class DField
	{
		private string name;
		private string desc;
		public bool Selected;
		public string Name 
		{
			get {return name;}
			set {name=value;}
		}
		public string Desc 
		{
			get {return desc;}
			set {desc=value;}
		}
              /// <summary>
              /// XmlSerializer needs this parameterless constructor to rebuild instances.
              /// </summary>
              public DField()
		{
		}
		public DField(string n,string d, bool s)
		{
			Name=n;
			Desc=d;
			Selected=s;
		}
	}

	[Serializable()]public class DBDoc
	{
		private enum t_tyconn {ODBC,OLEDB,SQLSERVER};
		t_tyconn m_tyconn = t_tyconn.OLEDB;
		
		private string m_filename;
		
		private string m_dsn;
		private string m_filedsn;
		private string m_sql;
		private string m_out;
		private string m_outdesc;
		private string m_detail;
		private int m_decimals;
		private bool isPivot = false;
		/// <summary>
		/// Static, so it is shared by every DBDoc; the Decimals setter sets it to a numeric format
		/// string, for example 2 gives "n2".
		/// </summary>
		public static string Mask;

		/// <summary>
		/// Chosen fields in order: the first NFieldDesc are descriptor columns, and in pivot mode
		/// the next one is the pivot key.
		/// </summary>
		[XmlArrayItem(typeof(DField))]public ArrayList Fields = new ArrayList();
		[XmlArrayItem(typeof(DField))]public ArrayList BaseFields = new ArrayList();
              /// <summary>
              /// The result table, which is not saved; FillDS fills it and Import reshapes it.
              /// </summary>
              [XmlIgnore]public DataTable DTab;
		/// <summary>
		/// Number of leading descriptor columns in DTab; the NValCol value columns follow them.
		/// </summary>
		public int NFieldDesc;
		public int NValCol;
		public int IdxFOut;
		public string Dsn 
			{
				get {return m_dsn;}
				set {m_dsn=value;}
			}
		public string FileDsn 
		{
			get {return m_filedsn;}
			set {m_filedsn=value;}
		}
		public string Sql 
		{
			get {return m_sql;}
			set {m_sql=value;}
		}
		public string Out 
		{
			get {return m_out;}
			set {m_out=value;}
		}
		public string OutDesc 
		{
			get {return m_outdesc;}
			set {m_outdesc=value;}
		}
		public string Detail 
		{
			get {return m_detail;}
			set {m_detail=value;}
		}
		public bool IsPivot
		{
			get { return isPivot;}
			set { isPivot=value;}
		}
		public int Decimals
			{
				get {return m_decimals;}
				set {m_decimals=value;Mask="n"+m_decimals;}
			}
		public DField GetField(int i)
		{
			return (DField)Fields[i];
		}
		public DField GetBaseField(int i)
		{
			return (DField)BaseFields[i];
		}
		public string FileName
		{
			get {return m_filename;}
		}
		/// <summary>
		/// i counts from zero among the value columns; with NFieldDesc=2, i=0 reads column 2.
		/// </summary>
		public string ValColName(int i)
		{
			return DTab.Columns[i+NFieldDesc].ToString();
		}
		public DBDoc()
		{
		}
		/// <summary>
		/// Setting Decimals to 2 also resets Mask to "n2"; Dsn, Sql and Out are left for Open to
		/// overwrite.
		/// </summary>
		public void Clear()
		{
			Decimals=2;
			NFieldDesc=0;
			NValCol=0;
			IdxFOut=0;
			Fields = new ArrayList();
			BaseFields = new ArrayList();
			DTab=null;
		}
		public bool Open()
		{
			OpenFileDialog OFD=new OpenFileDialog();
			OFD.Filter="trees files (*.trees)|*.trees|All files (*.*)|*.*" ;
			OFD.FilterIndex=1;
			OFD.RestoreDirectory=false ;
			// A cancelled dialog returns false, as does a file that fails to load.
			if(OFD.ShowDialog()==DialogResult.OK)
				return Open(OFD.FileName);
			return false;
		}

		public bool Open(string name)
		{
			// Clear runs first, so a file that fails to parse leaves an emptied document with no file
			// name.
			Clear();
			try
				{
					m_tyconn = t_tyconn.OLEDB;
					XmlDocument XmlDoc = new XmlDocument();
					// With no resolver, DTDs and external entities named in the file are not
					// fetched.
					XmlDoc.XmlResolver = null;
					XmlDoc.LoadXml(File.ReadAllText(name));
		
					// Each value comes from the first element with that tag anywhere in the
					// document; a missing tag gives "" or the default.
					XmlNodeList List = XmlDoc.GetElementsByTagName("Dsn");
					Dsn=(List.Count>0 ? List[0].InnerText : "");
					List = XmlDoc.GetElementsByTagName("FileDsn");
					if (List.Count>0)
					{
						FileDsn = List[0].InnerText;
						// The DSN file is found beside the .trees file by keeping the path up to
						// its last backslash, so "C:\r\a.trees" with "x.dsn" gives "C:\r\x.dsn".
						// Its lines are joined with no separator and replace the inline Dsn.
						string FDsn = name.Substring(0,name.LastIndexOf("\\")+1)+FileDsn;
						if ( File.Exists(FDsn))
						{
							Dsn ="";
							StreamReader sr = File.OpenText(FDsn);
							string s;
							while ((s=sr.ReadLine())!=null)
							{
								Dsn+=s;
							}
							sr.Close();
						}
						else
						{
							FileDsn="";
						}
					}
					else
					{
						FileDsn="";
					}
					List = XmlDoc.GetElementsByTagName("Sql");
					Sql=(List.Count>0 ? List[0].InnerText : "");
					List = XmlDoc.GetElementsByTagName("Out");
					Out=(List.Count>0 ? List[0].InnerText : "");
					List = XmlDoc.GetElementsByTagName("OutDesc");
					OutDesc=(List.Count>0 ? List[0].InnerText : "");
					List = XmlDoc.GetElementsByTagName("IsPivot");
					// Bad boolean or number text throws here and fails the whole load.
					IsPivot=(List.Count>0 ? Convert.ToBoolean(List[0].InnerText) : false);
					List = XmlDoc.GetElementsByTagName("Decimals");
					Decimals=(List.Count>0 ? Convert.ToInt32(List[0].InnerText) : 2);
					List = XmlDoc.GetElementsByTagName("DField");
					Fields.Clear();
					BaseFields.Clear();
					for (int i=0;i<List.Count;i++)
					{
						// Each DField element needs Selected, Name and Desc children, or the load
						// fails; "true" is matched in any letter case.
						if (List[i]["Selected"].InnerText.ToLower()=="true")
							Fields.Add(new DField(List[i]["Name"].InnerText,List[i]["Desc"].InnerText, true));
						else
							BaseFields.Add(new DField(List[i]["Name"].InnerText,List[i]["Desc"].InnerText, false));
					}
					m_filename=name;
					return true;
				}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				m_filename=null;
			}
			return false;			
		}
		/// <summary>
		/// An unnamed document prompts for a path, and cancelling saves nothing.
		/// </summary>
		public void Save()
		{
			if (m_filename==null)
			{
				SaveFileDialog SFD=new SaveFileDialog();
				SFD.Filter="xml files (*.trees)|*.trees|All files (*.*)|*.*" ;
				SFD.FilterIndex=1;
				SFD.RestoreDirectory=false ;
				if(SFD.ShowDialog()==DialogResult.OK)
				{
					Save(SFD.FileName);
				}
			}
			else
			{
				Save(m_filename);
			}

		}
		public void Save(string fname)
		{
			// The element names written here are the tags that Open reads back; the file is
			// overwritten.
			XmlSerializer SerFix = new XmlSerializer(typeof(DBDoc));
			TextWriter WriterFix = new StreamWriter(fname);
			SerFix.Serialize(WriterFix,this);
			WriterFix.Close();
		}
		/// <summary>
		/// With one descriptor "T.A"/"Area", Out "T.V"/"Value" and Sql "FROM T", this gives "SELECT
		/// T.A AS [Area],  T.V AS [Value] FROM T". Sql must supply the FROM clause and anything
		/// after it.
		/// </summary>
		public string GetSql()
		{
			string s="SELECT ";
			for(int i=0;i<NFieldDesc;i++)
				s+=GetField(i).Name+" AS ["+GetField(i).Desc+"], ";
			return s+" "+Out+" AS ["+OutDesc+"] "+Sql;
		}
		/// <summary>
		/// Selects NFieldDesc+1 fields, the descriptors plus the pivot field, and groups by their
		/// Desc aliases; Fields must hold at least that many entries.
		/// </summary>
		public string GetSqlGroup()
		{
			string gb="SELECT ";
			string gr="";
			for(int i=0;i<NFieldDesc+1;i++)
			{
				gb+=GetField(i).Name+" AS ["+GetField(i).Desc+"], ";
				gr+=(gr.Length==0 ? "" : ", ") + GetField(i).Desc;
			}
			return gb+" SUM("+Out+") AS ["+OutDesc+"] "+Sql+" GROUP BY "+gr;
		}
		/// <summary>
		/// An idx of 0 groups by the Desc aliases and 1 by the Name expressions, while any other
		/// value leaves GROUP BY empty. FillDS tries 0 first and then 1.
		/// </summary>
		public string GetSqlGroupSing(int idx)
		{
			string gb="SELECT ";
			string gr="";
			for(int i=0;i<NFieldDesc;i++)
			{
				gb+= GetField(i).Name+" AS ["+GetField(i).Desc+"], ";
				if (idx==0)
					gr+= (gr.Length==0 ? "" : ", ") + GetField(i).Desc+" ";
				if (idx==1)
					gr+= (gr.Length==0 ? "" : ", ") + GetField(i).Name+" ";
			}
			return gb+" SUM("+Out+") AS ["+OutDesc+"] "+Sql+" GROUP BY "+gr;
		}
		/// <summary>
		/// Same as GetSqlGroup but groups by the Name expressions; FillDS uses it when grouping by
		/// alias fails.
		/// </summary>
		public string GetSqlGroupAcc()
		{
			string gb="SELECT ";
			string gr="";
			for(int i=0;i<NFieldDesc+1;i++)
			{
				gb+=GetField(i).Name+" AS ["+GetField(i).Desc+"], ";
				gr+=(gr.Length==0 ? "" : ", ") + GetField(i).Name;
			}
			return gb+" SUM("+Out+") AS ["+OutDesc+"] "+Sql+" GROUP BY "+gr;
		}

		/// <summary>
		/// Rebuilds Fields from DTab's columns, all selected, with Name and Desc both set to the
		/// column name. Without pivot, the last column is the value; with pivot, the last two are
		/// the key and the value.
		/// </summary>
		public void Import(bool pivot)
		{
			Fields.Clear();
			string sort="";
			for (int i=0;i<DTab.Columns.Count;i++)
			{
				Fields.Add( new DField(DTab.Columns[i].ColumnName,DTab.Columns[i].ColumnName,true));
				sort+=(sort.Length==0 ? "" : ", ") + DTab.Columns[i].ColumnName;
			}
			DTab.DefaultView.Sort=sort;
			IsPivot=pivot;
			if (!IsPivot)
			{
				NValCol=1;
				NFieldDesc=Fields.Count-1;
				return;
			}
			NFieldDesc=Fields.Count-2;
			int idxdesc=NFieldDesc;
			// The index of the pivot key column, equal to NFieldDesc.
			int cnt = DTab.Columns.Count-2;
			int prev=0;
			if (DTab.Rows.Count>0)
			{
				DTab.DefaultView.Sort=DTab.Columns[cnt].ColumnName;
				ArrayList pivotKeys = new ArrayList();
				// The view is sorted by key, so equal keys sit next to each other and comparing
				// with the last added key finds each distinct one.
				pivotKeys.Add(DTab.DefaultView[0][cnt].ToString());
				// Collects distinct pivot keys by comparing each row, read in pivot column order, with
				// the last key added.
				foreach(DataRowView r in DTab.DefaultView)
					if (r[cnt].ToString()!=pivotKeys[prev].ToString())
					{
						pivotKeys.Add(r[cnt].ToString());
						prev++;
					}
				sort="";
				for (int i=0;i<NFieldDesc;i++)
				{
					sort+=(sort.Length==0 ? "" : ", ")+DTab.Columns[i].ColumnName;
				}
				DTab.DefaultView.Sort=sort;
				// For rows (A,2020,5), (A,2021,7) and (B,2020,3), the keys are 2020 and 2021, so
				// NValCol=2 and the output rows are A{5,7} and B{3,0}.
				NValCol=pivotKeys.Count;
				DataSet ds = new DataSet();
				ds.Tables.Add("table");
				for (int i=0;i<NFieldDesc;i++)
				{
					ds.Tables[0].Columns.Add(new DataColumn(DTab.Columns[i].ColumnName, DTab.Columns[i].DataType));
				}
				foreach(string s in pivotKeys)
				{
					ds.Tables[0].Columns.Add(s,System.Type.GetType("System.Double"));
					// A default of 0.0 fills any descriptor and key pair that has no source row.
					ds.Tables[0].Columns[ds.Tables[0].Columns.Count-1].DefaultValue = 0.0;
				}
				int row=0;
				ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
				for(int j=0;j<idxdesc;j++)
				{
					ds.Tables[0].Rows[row][j]=DTab.DefaultView[0][j];
				}
					
				// Rows are read in descriptor order; a new output row starts whenever any descriptor
				// differs from the current one.
				for (int i=0;i<DTab.DefaultView.Count;i++)
				{
					// Once a mismatch adds a row, the later j compare against that new row, so
					// each source row adds at most one output row.
					for(int j=0;j<idxdesc;j++)
					if (DTab.DefaultView[i][j].ToString() != ds.Tables[0].Rows[row][j].ToString())
					{
						ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
						row++;
						for(int k=0;k<idxdesc;k++)
							ds.Tables[0].Rows[row][k]=DTab.DefaultView[i][k];
					}
					string col=DTab.DefaultView[i][idxdesc].ToString();
					// The value goes into the column named by the key's text; a repeated
					// descriptor and key pair replaces the earlier value.
					ds.Tables[0].Rows[row][col]=DTab.DefaultView[i][NFieldDesc+1];
				}
				DTab = ds.Tables[0];
				DTab.DefaultView.Sort=sort;
			}
		}
		
		/// <summary>
		/// If the OleDb probe throws, ODBC is tried, and a failure there escapes FillDS rather than
		/// being returned as text.
		/// </summary>
		public string FillDS()
		{
			DbDataReader DRead;
			DbCommand OCmd;
			DbConnection OConn;

			try 
			{
				OCmd = new OleDbCommand();
				OConn = new OleDbConnection();
				OConn.ConnectionString=Dsn;
				OConn.Open();
				OConn.Close();
			}
			catch
			{
				OCmd = new OdbcCommand();
				OConn = new OdbcConnection();
				OConn.ConnectionString=Dsn;
				OConn.Open();
				OConn.Close();
			}
			DTab = new DataTable();
			OCmd.Connection= OConn;
			OConn.ConnectionString=Dsn;
			if (!IsPivot)
			{
				NValCol=1;
				// Without pivot, every chosen field is a descriptor and the SUM column is the
				// single value.
				NFieldDesc=Fields.Count;
				OCmd.CommandText=GetSqlGroupSing(0);
				try
				{
					Cursor.Current=Cursors.WaitCursor;
					OConn.Open();
					DRead = OCmd.ExecuteReader();
					DTab.Load(DRead);
					Cursor.Current = Cursors.Default;
				}
				catch(Exception)
				{
					try
					{
						OCmd.CommandText=GetSqlGroupSing(1);
						Cursor.Current=Cursors.WaitCursor;
						DRead = OCmd.ExecuteReader();
						DTab.Load(DRead);
						Cursor.Current = Cursors.Default;
					}
					catch (Exception e)
					{
						OConn.Close();
						return e.Message;
					}
				}
				string order="";
				for (int i=0;i<Fields.Count;i++)
				{
					order+=(i==0 ? "" : ", ")+GetField(i).Desc;
				}
				// The sort uses the Desc aliases because they are the result's column names.
				DTab.DefaultView.Sort=order;

			}
			else
			{
				// tabela pivot
				NFieldDesc=Fields.Count-1;
				int idxdesc=NFieldDesc;
				string pivotField = GetField(idxdesc).Name;
				// The text before the pivot field's '.' is taken as the table name; a leading function
				// call such as "Year(T.D" is trimmed below after the last '('. A field with no '.'
				// takes its keys from the report's own FROM clause.
				string table=pivotField.Substring(0,Math.Max(0,pivotField.IndexOf(".")));
				DataTable TabRes = new DataTable();
				OCmd.CommandText=GetSqlGroup();
				try
				{
					Cursor.Current=Cursors.WaitCursor;
 					OConn.Open();
					DRead = OCmd.ExecuteReader();
					TabRes.Load(DRead);
					Cursor.Current = Cursors.Default;
					}
				catch(Exception)
				{
					try
					{
						OCmd.CommandText=GetSqlGroupAcc();
						Cursor.Current=Cursors.WaitCursor;
						DRead = OCmd.ExecuteReader();
						TabRes.Load(DRead);
						Cursor.Current = Cursors.Default;
					}

					catch (Exception e)
					{
						OConn.Close();
						return e.Message;
					}
				}
				// For "Year(Sales.Date)", the text before the dot is "Year(Sales" and this loop
				// cuts it to "Sales"; a '(' at index 0 is not checked.
				for (int i=table.Length-1;i>0;i--)
				{
					if (table[i]=='(')
					{
						table=table.Substring(i+1);
						break;
					}
				}
				// For example "SELECT DISTINCT Year(Sales.Date) FROM Sales"; each key's text
				// becomes a column name.
				OCmd.CommandText="SELECT DISTINCT "+ pivotField +(table.Length>0 ? " FROM "+table : " "+Sql);
				DataTable pivotKeys = new DataTable();
				try
				{
					DRead = OCmd.ExecuteReader();
					pivotKeys.Load(DRead);
				}
				catch (Exception e)
				{
					OConn.Close();
					return e.Message;
				}
				// One value column per distinct pivot key from the whole table (or the report's own
				// FROM clause), even keys the grouped query never returned.
				NValCol= pivotKeys.Rows.Count;
				DTab  = new DataTable();
				for (int i=0;i<NFieldDesc;i++)
				{
					DTab.Columns.Add(new DataColumn(TabRes.Columns[i].ColumnName, TabRes.Columns[i].DataType));
				}
				foreach(DataRow r in pivotKeys.Rows)
				{
					DTab.Columns.Add(r[0].ToString(),System.Type.GetType("System.Double"));
					DTab.Columns[DTab.Columns.Count-1].DefaultValue = 0.0;
				}
				int row=0;
				// An empty result leaves DTab with its columns and no row.
				if (TabRes.Rows.Count>0)
				{
					DTab.Rows.Add(DTab.NewRow());
					for(int j=0;j<idxdesc;j++)
						DTab.Rows[row][j]=TabRes.Rows[0][j];
				}
				// A new row starts whenever the descriptors change, so rows that share descriptors
				// must arrive next to each other to be merged.
				for (int i=0;i<TabRes.Rows.Count;i++)
				{
					for(int j=0;j<idxdesc;j++)
						if (TabRes.Rows[i][j].ToString() != DTab.Rows[row][j].ToString())
					{
						DTab.Rows.Add(DTab.NewRow());
						row++;
						for(int k=0;k<idxdesc;k++)
							DTab.Rows[row][k]=TabRes.Rows[i][k];
					}
					string col=TabRes.Rows[i][idxdesc].ToString();
					// Column NFieldDesc+1 of TabRes is the SUM from the grouped query.
					DTab.Rows[row][col]=TabRes.Rows[i][NFieldDesc+1];
				}
			}	
			// Returns "OK" on success or the query error message; the connection is closed either way.
			OConn.Close();
			return "OK";
		}
	}
}
