/*
 * Holds one project's data: user, action, criterion, policy and scenario lists, evaluation
 * matrices, name, abstract and a static unsaved-changes flag. The form constructor sets up the
 * shared list view, registers one adaptator per graph type and fixes the types UpdateAll
 * refreshes; the file constructor then runs LoadFile. LoadFile must read the lists before the
 * matrices, because each matrix is sized from list counts, and SaveFile writes the same tags back.
 * Windows are kept one per type in a map, and observers registered by type name are refreshed
 * through UpdateData and UpdateAll.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Alsavo.ElementLists;
using Alsavo.Elements;
using Alsavo.GraphAdaptators;
using Alsavo.Matrix;
using Alsavo.Miscellaneous;
using System.Collections;
using Alsavo.Dialogs;

using WordDocumentEditor;

namespace Alsavo
{
	/// <summary>
	/// // Stock tout ce qu'il y a a stocker dans un projet
	/// // ne peux manipuler que des classes derivant de Element
	/// </summary>
	public class Project  
	{	
		/// <summary>
		/// Public size limits; this class does not check them itself.
		/// </summary>
		public const int MAX_ACTIONS = 50;
		public const int MAX_CRITERIA = 20;
		public const int MAX_POLICIES = 10;
		public const int MAX_SCENARIOS = 10;
		private string _startupPath = Application.StartupPath;
		private readonly string _copyright = "© Example-Lab-ALSAVO";
		/// <summary>
		/// Static, so every Project instance shares it; construction and the name, abstract and
		/// file-name setters set it, while a save or a file load clears it.
		/// </summary>
		private static bool _hasChanged = false;
		private System.Windows.Forms.Form _parentForm;
		private string _currentFilename;
		private string _projectName;
		private string _abstract;
		private MatrixDefault _matrixEvalAction;
		private MatrixDefault _matrixEvalPolicy;
		private MatrixDefault _matrixEvalScenario;
		private MatrixDefault _matrixActionsPolicies;
		private MatrixDefault _matrixPoliciesScenarios;
		private string _template = null;
		private bool _isValidXML = true;
		/// <summary>
		/// Maps a window type's full name to its single open form, for WndOpen and WndClose.
		/// </summary>
		private Hashtable _wndMap = new Hashtable();
		/// <summary>
		/// Maps a type's full name to the one observer registered for it; registering the same type
		/// again replaces the earlier observer.
		/// </summary>
		private Hashtable _dependancyMap = new Hashtable();
		private ArrayList _graphAdaptatorList = new ArrayList();
		private UserList _userList = new UserList();
		private ActionList _actionList = new ActionList();
		private CriterionList _criterionList = new CriterionList();
		private ScenarioList _ScenarioList = new ScenarioList();
		private PolicyList _policyList = new PolicyList();
		/// <summary>
		/// Types that UpdateAll refreshes, in the order they are added below.
		/// </summary>
		private ArrayList _updateAllList = new ArrayList();
		
		/// <summary>
		/// Leaves the parent form and template null and the adaptator and update lists empty, so
		/// members that use the parent form cannot run on such an instance.
		/// </summary>
		public Project()
		{
		}
		
		//	Constructor
		public Project(System.Windows.Forms.Form parentForm)
		{			
			// The template comes from a static member of the main form class.
			_template = Alsavo.template_name;
			_currentFilename = "";
			_parentForm = parentForm;
			// A new project counts as changed until it is first saved.
			Project.HasChanged = true;
			_projectName = "";
			Abstract = "";
			_updateAllList.Add(typeof(GraphAdaptatorDataGrid));
			_updateAllList.Add(typeof(GraphAdaptatorCriterionList));
			_updateAllList.Add(typeof(GraphAdaptatorActionList));
			_updateAllList.Add(typeof(GraphAdaptatorScenarioList));
			_updateAllList.Add(typeof(GraphAdaptatorPolicyList));
			_updateAllList.Add(typeof(GraphAdaptatorUserList));
			// The list view is a shared singleton, so each project built here overwrites these
			// settings.
			GDIListView.Instance.Copyright = _copyright;
			GDIListView.Instance.ShowFontSelectionDialog = false;
			GDIListView.Instance.Font = parentForm.Font;
			GDIListView.Instance.Spacing = 2;
			// Runs last because each adaptator is handed this project.
			GraphAdaptatorsRegister();
		}

		//constructor 
		public Project(string fileName, System.Windows.Forms.Form parentForm) :
			this(parentForm)
		{
			// LoadFile sets FileName, whose setter marks the project changed, so the flag is
			// cleared only after loading and the result checks.
			LoadFile(fileName);
			CheckResultEnabled();
			Project.HasChanged = false;
		}

		/// <summary>
		/// Policy results need at least one action and one policy, and scenario results at least
		/// one scenario and one policy; either case also enables general results, which this method
		/// only ever turns on. Example: 3 actions, 2 policies, 0 scenarios gives general and policy
		/// results enabled and scenario results disabled.
		/// </summary>
		public void CheckResultEnabled()
		{

			// tests de la remarque "On peut avoir des scenarios sans action"
			if (_actionList != null && _policyList != null)
			{
				if (_actionList.Count != 0 && _policyList.Count != 0)
				{
					((Alsavo) ParentForm).CheckResultEnabled(true);
					// Test de l'existence de politiques et d'actions
					((Alsavo) ParentForm).CheckResultPolicyEnabled(true);
				}
				else
					((Alsavo) ParentForm).CheckResultPolicyEnabled(false);
			}


			// tests de la remarque "On peut avoir des scenarios sans action"
			if (_ScenarioList != null && _policyList != null)
			{
				if (_ScenarioList.Count != 0 && _policyList.Count != 0)
				{
					((Alsavo) ParentForm).CheckResultEnabled(true);
					// Test de l'existence de politiques et d'actions
					((Alsavo) ParentForm).CheckResultScenarioEnabled(true);
				}
				else
					((Alsavo) ParentForm).CheckResultScenarioEnabled(false);
			}
		}

		//file save

		public void  SaveFile(string fileName)
		{           
			// Each save replaces the document held by the shared XMLData instance, and every node
			// below is created after this.
			XMLData.Instance.XMLDocument = new System.Xml.XmlDocument();
			System.Xml.XmlNode root = XMLData.Instance.MarkupCreate("Alsavo");
            
			// The declaration names the system default encoding, which XmlDocument.Save then uses
			// to write the file.
			XMLData.Instance.XMLDocument.AppendChild(XMLData.Instance.XMLDocument.CreateXmlDeclaration("1.0", System.Text.Encoding.Default.BodyName, null));

			XMLData.Instance.XmlNodeAppend(root, "name", _projectName);
			root.AppendChild(_criterionList.ToXML());
			root.AppendChild(_actionList.ToXML());
			root.AppendChild(_policyList.ToXML());
			root.AppendChild(_ScenarioList.ToXML());
			System.Xml.XmlNode node;
			// One fragment serves all three matrices: appending a fragment moves its children into
			// the root and leaves it empty, so each InnerXml assignment starts afresh.
			System.Xml.XmlDocumentFragment frag = XMLData.Instance.XMLDocument.CreateDocumentFragment();

			// Matrices never filled are saved as zero matrices sized rows by criteria; the policy
			// and scenario ones get the extra sum column that LoadMatrixEvalPolicy/Scenario expect.
			if (_matrixEvalAction == null)
				_matrixEvalAction = this.InitMatrix(_actionList.Count, _criterionList.Count);

			if (_matrixEvalPolicy == null)
				_matrixEvalPolicy = this.InitMatrix(_policyList.Count, _criterionList.Count + 1);

			if (_matrixEvalScenario == null)
				_matrixEvalScenario = this.InitMatrix(_ScenarioList.Count, _criterionList.Count + 1);


			frag.InnerXml = _matrixEvalAction.toXml("matrixEvalAction");
			root.AppendChild(frag);

			frag.InnerXml = _matrixEvalPolicy.toXml("matrixEvalPolicy");
			root.AppendChild(frag);

			frag.InnerXml = _matrixEvalScenario.toXml("matrixEvalScenario");
			root.AppendChild(frag);

			// LoadFile finds the user list and abstract by tag name anywhere in the document, not
			// through this wrapper element.
			node = XMLData.Instance.MarkupCreate("userData");
			node.AppendChild(_userList.ToXML());
			XMLData.Instance.XmlNodeAppend(node, "abstract", _abstract);
			root.AppendChild(node);
			// The root is attached last, after the declaration, so the declaration comes first in
			// the file.
			XMLData.Instance.XMLDocument.AppendChild(root);
			XMLData.Instance.XMLDocument.Save(fileName);
			// Cleared only once Save returns; if Save throws, the project stays marked as changed.
			Project.HasChanged = false;
		}

		/// <summary>
		/// Builds a height by width matrix of zeros; for example 4 policies and 3 criteria with the
		/// sum column give 4 by 4, and a zero height or width skips the loops.
		/// </summary>
		private MatrixDefault InitMatrix(int height, int width)
		{
			MatrixDefault m = new MatrixDefault(height, width);
			for (int i = 0; i < height; ++i)
				for (int j = 0; j < width; ++j)
					m[i, j] = 0;
			return m;
		}

		public void LoadFile(string fileName)
		{			
			// Setting XmlResolver to null stops the document from fetching external DTDs or
			// entities while it loads.
			System.Xml.XmlDocument doc = new System.Xml.XmlDataDocument();
			doc.XmlResolver = null;
			doc.Load(fileName);
			// The loaded document replaces the one shared through XMLData.
			XMLData.Instance.XMLDocument = doc;
			// An unnamed project is saved with no name element: the name then stays empty. The first
			// element with that tag anywhere in the document is taken.
			XmlNodeList names = doc.GetElementsByTagName("name");
			if (names.Count != 0)
				_projectName = names[0].InnerText;
			// Lists are read before the matrices because the LoadMatrix methods size each matrix
			// from these counts.
			_criterionList.FromXML(doc.GetElementsByTagName("criteria"));
			_actionList.FromXML(doc.GetElementsByTagName("actions"));
			_policyList.FromXML(doc.GetElementsByTagName("policies"));
			_ScenarioList.FromXML(doc.GetElementsByTagName("scenarios"));
			// When a matrix element is absent, its field keeps its current value, null for a new
			// project, and SaveFile later writes zeros in its place.
			LoadMatrixEvalAction(doc.GetElementsByTagName("matrixEvalAction"));
			LoadMatrixEvalPolicy(doc.GetElementsByTagName("matrixEvalPolicy"));
			LoadMatrixEvalScenario(doc.GetElementsByTagName("matrixEvalScenario"));
			_userList.FromXML(doc.GetElementsByTagName("userList"));
            XmlNodeList list = doc.GetElementsByTagName("abstract");

			// With no abstract element, the empty abstract set by the constructor is kept.
			if (list != null && list.Count != 0)
			{
				_abstract = list[0].InnerText;
			}

			// Set through the property, which marks the project changed; the file constructor
			// clears that afterwards.
			FileName = fileName;
		}
		
		/// <summary>
		/// One row per action and one column per criterion; only the first matrixEvalAction element
		/// is used, and its whole outer XML is handed to FillFromXml.
		/// </summary>
		private void LoadMatrixEvalAction(XmlNodeList nodeList)
		{
			if (nodeList == null || nodeList.Count == 0) return;
			_matrixEvalAction = new MatrixDefault(_actionList.Count, _criterionList.Count);
			_matrixEvalAction.FillFromXml(nodeList.Item(0).OuterXml);
		}
		
		private void LoadMatrixEvalPolicy(XmlNodeList nodeList)
		{
			if (nodeList == null || nodeList.Count == 0) return;
			// The extra column is the sum, as in GraphAdaptatorDataGridEvalPolicy.
			_matrixEvalPolicy = new MatrixDefault(_policyList.Count, _criterionList.Count + 1);
			_matrixEvalPolicy.FillFromXml(nodeList.Item(0).OuterXml);
		}
		
		/// <summary>
		/// One row per scenario and one column per criterion plus the sum column, as for policies.
		/// </summary>
		private void LoadMatrixEvalScenario(XmlNodeList nodeList)
		{
			if (nodeList == null || nodeList.Count == 0) return;
			_matrixEvalScenario = new MatrixDefault(_ScenarioList.Count, _criterionList.Count + 1);
			_matrixEvalScenario.FillFromXml(nodeList.Item(0).OuterXml);
		}
		
		/// <summary>
		/// Make only one instance of each Window (type must be windows form)
		/// </summary>
		/// <param name="type"></param>
		/// <param name="arg"></param>
		/// <returns>the instance</returns>
		public System.Windows.Forms.Form WndOpen(System.Type type, object[] arg)
		{
			// The full type name is the map key and is turned back into a type with Type.GetType
			// to create the form.
			string typeName = type.ToString();
			System.Windows.Forms.Form form = (System.Windows.Forms.Form) _wndMap[typeName];
			if (form == null)
			{
				// arg goes to the constructor matching its types; the new form becomes an MDI
				// child of the parent and is shown. An already open form only gets focus, and arg
				// is then ignored.
				form = (System.Windows.Forms.Form) Activator.CreateInstance(Type.GetType(typeName), arg);
				_wndMap.Add(typeName, form);
				form.MdiParent = _parentForm;
				form.Show();
				return form;
			}
			else
			{
				form.Focus();
				return form;
			}
		}
		
		/// <summary>
		/// Only forgets the form so that the next WndOpen creates a new one; the key must be the
		/// same full type name that WndOpen used.
		/// </summary>
		public void WndClose(string type)
		{
			System.Windows.Forms.Form form = (System.Windows.Forms.Form) _wndMap[type];
			if (form != null)
			{
				_wndMap.Remove(type);
			}
		}
		
		/// <summary>
		/// Refreshes the result commands first, then each type in the list in order; every element
		/// must be a Type or the cast throws.
		/// </summary>
		public void UpdateData(IList lst)
		{
			CheckResultEnabled();
			IEnumerator iter = lst.GetEnumerator();
			while (iter.MoveNext())
				UpdateData((Type)iter.Current);
		}


		public void UpdateData(System.Type type)
		{
			// A type with no registered observer is skipped silently.
			IObserver updater = (IObserver) _dependancyMap[type.ToString()];
			if (updater != null)
				updater.UpdateData();
		}
		
		/// <summary>
		/// Nothing is refreshed if the dialog is cancelled, and the dialog is disposed either way.
		/// The prefix test also matches longer names such as GraphAdaptatorDataGridEvalPolicy, so
		/// those adaptators are marked open too.
		/// </summary>
		public void PropertyConfiguration(GraphAdaptator adaptator)
		{
			DialogConfiguration dialog = new DialogConfiguration(this, adaptator.GetType()); 
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				if (adaptator.GetType().ToString().StartsWith("Alsavo.GraphAdaptators.GraphAdaptatorHisto") || 
					adaptator.GetType().ToString().StartsWith("Alsavo.GraphAdaptators.GraphAdaptatorDataGrid"))
				{
					adaptator.IsOpen = true;
				}
				adaptator.UpdateData();
			}
			dialog.Dispose();
		}
		
		/// <summary>
		/// Update all observed object for dependancy map
		/// </summary>
		public void UpdateAll()
		{
			UpdateData(_updateAllList);
		}

		/// <summary>
		/// Provide a tools to select font
		/// </summary>
		/// <param name="font"></param>
		/// <returns></returns>
		public Font FontSelection(Font font)
		{
			// Returns null on cancel, which PropertyFontSelection treats as no change.
			System.Windows.Forms.FontDialog dialog = new System.Windows.Forms.FontDialog();
			dialog.FontMustExist = true;
			dialog.AllowVerticalFonts = false;
			dialog.AllowVectorFonts = false;
			dialog.Font = font;
			if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return null;
			return dialog.Font;
		}
		
		public bool PropertyAdvanced(GraphAdaptator adaptator)
		{
			// The adaptator must be a GraphAdaptatorListAdvanced or this cast throws; the dialog
			// calls PropertyFontSelection for its font button and is disposed by the using block.
			GraphAdaptatorListAdvanced listAdaptator = (GraphAdaptatorListAdvanced) adaptator;
			DialogChooseItems dialog = new DialogChooseItems(listAdaptator.VisibleColumns, listAdaptator.ColumnList, new DialogChooseItems.Property(this.PropertyFontSelection), listAdaptator);
			dialog.ButtonFont = true; 
			dialog.ButtonReset = true;
			using (dialog)
			{
				if (dialog.ShowDialog() == DialogResult.OK)
					return true;
				else
					return false;
			}
		}
		
		public bool PropertyFontSelection(GraphAdaptator adaptator)
		{
			// A cancelled font dialog leaves the adaptator's font unchanged and returns false.
			Font font = FontSelection(adaptator.Font);
			if (font == null)
				return false;
			else
			{
				adaptator.Font = font;
				return true;
			}
		}
		
		/// <summary>
		///		create document from Template
		/// </summary>
		/// <param name="visible">visiblity</param>
		/// <returns>document editor</returns>
		public DocumentEditor CreateWordDocument(bool visible)
		{
			// Both overloads load _template, which stays null when the parameterless constructor
			// is used.
			DocumentEditor doc = new DocumentEditor();
			doc.LoadTemplate(_template, visible);
			return doc;
		}
		
		/// <summary>
		///		create document from Template with a filename
		/// </summary>
		/// <param name="filename">name of the file</param>
		/// <param name="visible">visibility</param>
		/// <returns></returns>
		public DocumentEditor CreateWordDocument(bool visible, string filename)
		{
			DocumentEditor doc = new DocumentEditor(filename);
			doc.LoadTemplate(_template, visible);
			return doc;
		}
		
		/// <summary>
		/// Register all graph adaptator
		/// </summary>
		private void GraphAdaptatorsRegister()
		{
			// One instance per type; this order is the search order used by
			// GraphAdaptatorGetByType.
			_graphAdaptatorList.Add(new GraphAdaptatorUserList(this));
			_graphAdaptatorList.Add(new GraphAdaptatorActionList(this));
			_graphAdaptatorList.Add(new GraphAdaptatorCriterionList(this));
			_graphAdaptatorList.Add(new GraphAdaptatorDataGrid(this));
			_graphAdaptatorList.Add(new GraphAdaptatorPolicyList(this));
			_graphAdaptatorList.Add(new GraphAdaptatorScenarioList(this));
			_graphAdaptatorList.Add(new GraphAdaptatorDataGridEvalAction(this));
			_graphAdaptatorList.Add(new GraphAdaptatorDataGridEvalPolicy(this));
			_graphAdaptatorList.Add(new GraphAdaptatorDataGridEvalScenario(this));
			_graphAdaptatorList.Add(new GraphAdaptatorDataGridActionsPolicies(this));
			_graphAdaptatorList.Add(new GraphAdaptatorDataGridPoliciesScenarios(this));
			_graphAdaptatorList.Add(new GraphAdaptatorPlan1AFC(this));
			_graphAdaptatorList.Add(new GraphAdaptatorPlan2AFC(this));
			_graphAdaptatorList.Add(new GraphAdaptatorPlan1Sensitivity(this));
			_graphAdaptatorList.Add(new GraphAdaptatorPlan2Sensitivity(this));
			_graphAdaptatorList.Add(new GraphAdaptatorCurvesPlan1OfTheProfiles(this));
			_graphAdaptatorList.Add(new GraphAdaptatorCurvesPlan2OfTheProfiles(this));
		}
		
		public GraphAdaptator GraphAdaptatorGetByType(Type adaptatorType)
		{
			// Needs the exact type, so a subclass does not match; returns null when none is
			// registered.
			foreach (GraphAdaptator adaptator in _graphAdaptatorList)
				if (adaptator.GetType() == adaptatorType)
					return adaptator;
			return null;
		}
		
		/// <summary>
		///  Add object to update list
		/// </summary>
		/// <param name="type">type</param>
		/// <param name="o">element</param>
		public void ObservedObjectAdd(Type type, IObserver o)
		{
			// A later registration for the same type replaces the earlier observer.
			_dependancyMap[type.ToString()] = o;
		}

		public void ObservedObjectRemove(Type type)
		{
			// Removing a type that was never registered does nothing.
			if (_dependancyMap.ContainsKey(type.ToString()))
				_dependancyMap.Remove(type.ToString());
		}

		public string FileName
		{
			get
			{
				return _currentFilename;
			}
			set
			{
				// Any assignment, even of the same name, marks the project changed.
				_currentFilename = value;
				Project.HasChanged = true;
			}
		}

		public static bool HasChanged
		{
			get
			{
				return _hasChanged;
			}
			set
			{
				_hasChanged = value;
			}
		}

		public string ProjectName
		{
			get
			{
				return _projectName;
			}
			set
			{
				// Also pushes the name to the parent form, which must be the Alsavo form for this
				// cast.
				_projectName = value;
				((Alsavo) _parentForm).ProjectName = value;
				Project.HasChanged = true;
			}
		}

		public string StartupPath
		{
			get
			{
				return _startupPath;
			}
			set
			{
				_startupPath = value;
			}
		}

		public string Abstract
		{
			get
			{
				return _abstract;
			}
			set
			{
				_abstract = value;
				Project.HasChanged = true;
			}
		}
		
		public bool LoadFailed
		{
			get
			{
				return !_isValidXML;
			}
		}
		
		public System.Windows.Forms.Form ParentForm
		{
			get
			{
				return _parentForm;
			}
		}
		
		public UserList UserList
		{
			get
			{
				return _userList;
			}
			set
			{
				_userList = value;
			}
		}

		public string Template
		{
			get
			{
				return _template;
			}
			set
			{
				_template = value;
			}
		}

		/// <summary>
		/// Reads the parent form's font each time, so it follows later changes to that form.
		/// </summary>
		public Font DefaultFont
		{
			get
			{
				return _parentForm.Font;
			}
		}
		
		public string Copyright
		{
			get
			{
				return _copyright;
			}
		}
		
		public ActionList ActionList
		{
			get
			{
				return _actionList;
			}
			set
			{
				_actionList = value;
			}
		}

		public CriterionList CriterionList
		{
			get
			{
				return _criterionList;
			}
			set
			{
				_criterionList = value;
			}
		}
		
		public PolicyList PolicyList
		{
			get
			{
				return _policyList;
			}
			set
			{
				_policyList = value;
			}
		}
		
		public ScenarioList ScenarioList
		{
			get
			{
				return _ScenarioList;
			}
			set
			{
				_ScenarioList = value;
			}
		}
		
		public MatrixDefault MatrixEvalAction
		{
			get
			{
				return _matrixEvalAction;
			}
			set
			{
				_matrixEvalAction = value;
			}
		}
		
		public MatrixDefault MatrixEvalPolicy
		{
			get
			{
				return _matrixEvalPolicy;
			}
			set
			{
				_matrixEvalPolicy = value;
			}
		}
		
		public MatrixDefault MatrixEvalScenario
		{
			get
			{
				return _matrixEvalScenario;
			}
			set
			{
				_matrixEvalScenario = value;
			}
		}
		
		/// <summary>
		/// This matrix and MatrixPoliciesScenarios are not read or written by LoadFile or SaveFile.
		/// </summary>
		public  MatrixDefault MatrixActionsPolicies
		{
			get
			{
				return _matrixActionsPolicies;
			}
			set
			{
				_matrixActionsPolicies = value;
			}
		}

		public MatrixDefault MatrixPoliciesScenarios
		{
			get
			{
				return _matrixPoliciesScenarios;
			}
			set
			{
				_matrixPoliciesScenarios = value;
			}
		}
	}       
}
