/*
 * Base for plan adaptors. It builds and caches the FormGraphPlan window and keeps the display
 * settings, most of them static and so shared by every plan adaptor. The constructor sets percent
 * to 1.0 and resets the shared font to the project default on each new instance.
 */
using Alsavo.FormGraphs;

namespace Alsavo.GraphAdaptators
{
	public abstract class GraphAdaptatorPlan : GraphAdaptator
	{
		protected string _title;
		
		protected float _percent;
		
		protected static System.Drawing.Font _font;
		
		protected static bool _useCut = false;
		
		protected static bool _highQuality = true;
		
		protected static bool _showPlanBounds = true;
		
		protected static bool _showGrid = true;
		
		protected static bool _showLabelBorder = true;
		
		protected static bool _showLinks = true;
		
		protected static bool _showShadows = true;
		
		protected static RepresentationType _representation = RepresentationType.shortRepresentation;
    	
		public GraphAdaptatorPlan(Project project) : base(project)
		{
			this._percent = 1.0f;
			_font = _project.DefaultFont;
		}
		
		public override FormGraph FormGraphObject()
		{
			// The form is built once and cached in _formGraph. Later calls return the same window.
			if (this._formGraph == null)
			{
				FormGraphPlan fgpObject = new FormGraphPlan(_project, this, FormTitle, string.Empty, string.Empty, _project.Copyright);			
				// The plan form's property delegate points at the project's PropertyConfiguration.
				fgpObject.PropertyDelegate = new FormGraphPlan.PlanPropertyDelegate(_project.PropertyConfiguration);
				// The form becomes an MDI child only when the project has a parent form and
				// _showFormGraph is set.
				if((_project.ParentForm != null) && (_showFormGraph))
					fgpObject.MdiParent = _project.ParentForm;
				this._formGraph = fgpObject;
				// Registers this adaptor with the project under its runtime type, and only on
				// first creation.
				_project.ObservedObjectAdd(this.GetType(), this);
				return this._formGraph;
			}
			else
				return this._formGraph;
		}
    	
		public static bool HighQuality
		{
			set
			{
				_highQuality = value;
			}
			get
			{
				return _highQuality;
			}
		}
    			
		/// <summary>
		/// This static representation setting is kept apart from the instance field
		/// _nameRepresentationType and starts at shortRepresentation.
		/// </summary>
		public static RepresentationType NameRepresentationType
		{
			set
			{
				_representation = value;
			}
			get
			{
				return _representation;
			}
		}
    			
		public static bool ShowPlanBounds
		{
			set
			{
				_showPlanBounds = value;
			}
			get
			{
				return _showPlanBounds;
			}
		}
    			
		public static bool ShowGrid
		{
			set
			{
				_showGrid = value;
			}	
			get
			{
				return _showGrid;
			}		
		}
    			
		public static bool ShowLabelBorder
		{
			set
			{
				_showLabelBorder = value;
			}
			get
			{
				return _showLabelBorder;
			}
		}
    			
		public static bool ShowLinks
		{
			set
			{
				_showLinks = value;
			}
			get
			{
				return _showLinks;
			}		
		}
    			
		public static bool ShowShadows
		{
			set
			{
				_showShadows = value;
			}
			get
			{
				return _showShadows;
			}		
		}
    			
		public static System.Drawing.Font Font
		{
			set
			{
				_font = value;
			}
			get
			{
				return _font;
			}
		}

		public static bool UseCut
		{
			set
			{
				_useCut = value;
			}
			get
			{
				return _useCut;
			}
		}

		public float Percent
		{
			set
			{
				this._percent = value;
			}
			get
			{
				return this._percent;
			}
		}
    			
	}
}
