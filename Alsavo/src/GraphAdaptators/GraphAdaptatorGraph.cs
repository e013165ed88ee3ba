/*
 * Holds the settings shared by chart adaptors. Title, percent and caption belong to each instance,
 * while the font and drawing flags are static and seen by every instance.
 */
using System.Drawing;

namespace Alsavo.GraphAdaptators
{
	public abstract class GraphAdaptatorGraph : GraphAdaptator
	{
		protected string _title;
		
		protected float _percent;
		
		protected string[] _caption;
		
		protected static Font _font;
		
		protected static bool _highQuality = true;
		
		protected static bool _showLabelBorder = true;
		
		protected static bool _showShadows = true;
		
		protected static bool _showArcValue = true;
    	
		public GraphAdaptatorGraph(Project project) : base(project)
		{
			// Caption starts as an empty array rather than null, so readers can iterate it without
			// a null check. Percent starts at 0.10.
			this._caption = new string[0];
			this._percent = 0.10f;
			// The font is static, so each new instance resets it for all instances to the
			// project's default font.
			_font = _project.DefaultFont;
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
    			
		public float Percent
		{
			set
			{
				_percent = value;
			}	
			get
			{
				return _percent;
			}
		}
    			
		public static bool ShowArcValue
		{
			set
			{
				_showArcValue = value;
			}
			get
			{
				return _showArcValue;
			}		
		}
		
		public static Font Font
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
		
		public string[] Caption
		{
			set
			{
				this._caption = value;
			}
			get
			{
				return this._caption;
			}
		}
	}
}
