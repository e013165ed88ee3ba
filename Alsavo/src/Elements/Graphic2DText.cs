using System;

namespace Alsavo.Elements
{
	/// <summary>
	///  Un objet Graphic2DText représente un texte qui sera affiché à l'écran sur un GraphViewer
	/// </summary>
	/// <remarks>Non dérivé de <see cref="Alsavo.Elements.Element"/>.</remarks>
	public class Graphic2DText
	{
		#region Membres privés
		/// <summary>
		/// pour éviter le calcul de l'angle à chaque fois ... il est stocké ici
		/// </summary>
		private const float _DTOR = 0.017453292f;
		/// <summary>
		/// Largeur et hauteur du texte reçu par GetPreferredSize()
		/// </summary>
		private System.Drawing.SizeF	_size;

		/// <summary>
		/// Position du point d'ancrage de la flèche
		/// </summary>
		private System.Drawing.Point	_linkPt;

		/// <summary>
		/// Position du point de référence du texte
		/// </summary>
		private System.Drawing.PointF	_pos;		

		/// <summary>
		/// Position en haut à gauche du texte
		/// </summary>
		private System.Drawing.PointF	_labelPos;		

		/// <summary>
		/// Le Texte du label
		/// </summary>
		private string					_text;

		/// <summary>
		/// Numéro calculé pour des raisons très obscures a partir de l'Angle en degrée.
		/// </summary>
		private int						_quadrants;

		/// <summary>
		/// Angle en degrés. Nécessaire de le séparer du radian pour ne pas accumuler d'erreurs
		/// </summary>
		private int						_angleDegree;

		/// <summary>
		/// Quadrant flags set by Random(int); an angle on a boundary such as 90 sets two of them.
		/// </summary>
		private bool					_upperLeft;
		private bool					_upperRight;
		private bool					_bottomRight;
		private bool					_bottomLeft;
		/// <summary>
		/// Angle en radians.
		/// </summary>
		private double					_angle;

		/// <summary>
		/// Distance entre le texte et le point de référence.
		/// </summary>
		private int						_space = 0;
		/// <summary>
		/// Fraction in 0..1 of the label's width or height by which it is pushed along its side;
		/// only used when _quadrants is 3, 6, 9 or 12.
		/// </summary>
		private float					_slide;

		private System.Drawing.Color	_backColor = System.Drawing.Color.LightYellow;
		private System.Drawing.Color	_selectColor = System.Drawing.Color.Yellow;

		/// <summary>
		/// True si il faut recalculer la position du label et du lien.
		/// </summary>
		private bool					_needUpdate = true;

		private bool					_visible = true;

		/// <summary>
		/// Contient les angles coorespondant à des espaces libres.
		/// </summary>
		private System.Collections.ArrayList	_angles = new System.Collections.ArrayList();
		#endregion

		#region constructeurs
		/// <summary>
		/// Constructeur en copie.
		/// </summary>
		/// <param name="elt"></param>
		public Graphic2DText( Graphic2DText elt)
		{
			Copy(elt);
		}
		/// <summary>
		/// Constructeur à 1 paramètre réduit à l'essentiel (1)
		/// </summary>
		/// <param name="text">Texte du Element</param>
		public Graphic2DText( string text)
		{
			_text = text;
			_pos.X = 0;
			_pos.Y = 0;
		}
		/// <summary>
		/// Constructeur à 3 paramètres pour des informations complètes (1)
		/// </summary>
		/// <param name="text">Texte du Element</param>
		/// <param name="x">Position horizontal du point d'ancrage</param>
		/// <param name="y">Position veritcal du point d'ancrage</param>
		public Graphic2DText( string text, float x, float y)
		{
			_text= text;
			_pos.X=x;
			_pos.Y=y;
		}
		/// <summary>
		/// Constructeur à 5 paramètres pour des informations complètes (2)
		/// </summary>
		/// <param name="text">Texte du Element</param>
		/// <param name="x">Position horizontal du point d'ancrage</param>
		/// <param name="y">Position veritcal du point d'ancrage</param>
		/// <param name="backColor">couleur du fond du texte</param>
		/// <param name="selectColor">couleur du fond du texte lorsqu'il est sélectionné</param>
		public Graphic2DText( string text, float x, float y, System.Drawing.Color backColor, System.Drawing.Color selectColor)
		{
			_text= text;
			_pos.X=x;
			_pos.Y=y;
			_backColor = backColor;
			_selectColor = selectColor;
		}
		#endregion

		/// <summary>
		/// Rebuilds the label's top-left corner and the link point from the anchor, angle, distance
		/// and size, and clears _needUpdate.
		/// </summary>
		private System.Drawing.PointF LabelPos()
		{
			System.Drawing.PointF slideTranslate = new System.Drawing.PointF(0,0);
			
			_labelPos = new System.Drawing.PointF(_pos.X, _pos.Y);
			// The offset is _space along the angle, with Y negated because screen Y grows
			// downward. For 90 degrees and _space 20 the offset is (0, -20), straight up.
			_linkPt = new System.Drawing.Point(	(int)(Convert.ToSingle(Math.Cos(_angle)) * _space) ,
												(int)(-Convert.ToSingle(Math.Sin(_angle))* _space) );
			// A label above or to the left of the anchor is shifted by its own height or width so
			// it lies on the far side of the link point rather than over it.
			if (_linkPt.Y < 0)
				slideTranslate.Y -= _size.Height;

			if (_linkPt.X < 0)
				slideTranslate.X -= _size.Width;

			// 12 and 3 come from angles of 90 and 270, where the label sits straight above or
			// below, so it slides sideways; 6 and 9 come from 180 and 0, where it slides
			// vertically.
			if (_quadrants == 3 || _quadrants == 12)
				slideTranslate.X -= _size.Width * _slide;
			else if (_quadrants == 6 || _quadrants == 9)
				slideTranslate.Y -=  _size.Height * _slide;
				
			_labelPos.X += _linkPt.X+slideTranslate.X;
			_labelPos.Y += _linkPt.Y+slideTranslate.Y;
			// The link point was worked out relative to the anchor; adding the anchor here makes
			// it absolute, and this has to come after _labelPos is set, which used the relative
			// offset.
			_linkPt.X += (int)_pos.X;
			_linkPt.Y += (int)_pos.Y;				
			
			_needUpdate = false;
			
			return _labelPos;
		}

		/// <summary>
		/// copie
		/// </summary>
		public Graphic2DText Clone()
		{
			return new Graphic2DText(this);
		}

		/// <summary>
		/// copie
		/// </summary>
		public void Copy( Graphic2DText elt)
		{
			// _visible and _needUpdate are not copied, so the copy starts visible and with its
			// position due to be recomputed.
			_labelPos = elt._labelPos;
			_text = elt.Text;
			_pos = elt.PointPosition;
			_size = elt.Size;
			_bottomLeft = elt._bottomLeft;
			_bottomRight = elt._bottomRight;
			_upperLeft = elt._upperLeft;
			_upperRight = elt._upperRight;
			_quadrants = elt._quadrants;
			_angle = elt._angle;
			_angleDegree = elt._angleDegree;
			_linkPt = elt._linkPt;
			_space = elt._space;
			_slide = elt._slide;
			_backColor = elt._backColor;
			_selectColor = elt._selectColor;
			// The list of free angles is cloned so the two labels can collect angles separately;
			// it only holds boxed ints.
			_angles = (System.Collections.ArrayList) elt._angles.Clone();
		}
		
		/// <summary>
		/// Donner l'angle (en degrée) du texte par rapport au point de référence.
		/// </summary>
		public void SetAngle( int angleDegree)
		{ 		
			// Each quadrant adds its bit: upper right 8, upper left 4, bottom left 2, bottom right 1.
			// For 45 degrees _quadrants is 8; for 90 degrees it is 8+4 = 12.
			_angleDegree = angleDegree;
			_upperRight = _angleDegree >= 0 && !(_angleDegree > 90);
			_upperLeft = _angleDegree >= 90 && !(_angleDegree > 180);
			_bottomLeft = _angleDegree >=180 && !(_angleDegree > 270);
			// 0 degrees is counted as bottom right as well as upper right, giving _quadrants = 9; 360 and
			// above set no flag, so _quadrants is 0.
			_bottomRight = (_angleDegree >= 270 && !(_angleDegree >= 360)) || _angleDegree == 0;
			_quadrants = ((_upperRight)?8:0) + ((_upperLeft)?4:0) + ((_bottomLeft)?2:0) + ((_bottomRight)?1:0);
			// 15 would need all four quadrants at once, which the ranges above never produce for a
			// single angle.
			if (_quadrants == 15)
				throw new System.InvalidOperationException("Le positionnement aléatoire deslabels a généré une erreur critique inatendue.");
			_angle = _angleDegree * _DTOR;
			_needUpdate = true;
		}
		
		/// <summary>
		/// Donner l'angle (en degrée) du texte par rapport au point de référence de facon aléatoire.
		/// </summary>
		public void Random( System.Random rnd)
		{ 		
			// With no free angles found, 45 degrees is used.
			if (_angles.Count == 0)
				this.SetAngle( 45);
			else
				this.SetAngle( (int)_angles[rnd.Next(_angles.Count)]);
			// _quadrants is a multiple of 3 only for 0 (angles outside 0..359), 3, 6, 9 and 12, that is
			// the boundary angles, so only those get a random slide in 0..0.9999.
			if (_quadrants %3 == 0)
				_slide = rnd.Next(10000)/10000F;
			_needUpdate = true;
		}
		/// <summary>
		/// Calcule les bonnes angles.
		/// </summary>
		/// <param name="bound"></param>
		public void CalcGoodAngles( System.Drawing.RectangleF bound)
		{
			// The scan starts again from 0 with an empty list, so a second call or a call after
			// Random finds every free angle once.
			_angle = 0;
			_angles.Clear();
			for (_angleDegree = 0; _angleDegree < 360; _angleDegree++)
			{
				_needUpdate = true;
				_angle = _angleDegree * _DTOR;
				// Reading LabelPosition recomputes the position for this angle because _needUpdate
				// was just set; _quadrants is not updated, so the slide in use comes from the last Random
				// call.
				System.Drawing.PointF pt1 = this.LabelPosition;
				System.Drawing.PointF pt2 = new System.Drawing.PointF(pt1.X + _size.Width, pt1.Y + _size.Height);
				// An angle is kept only if both the top-left and bottom-right corners lie inside
				// the bounds.
				if (bound.Contains(pt1) && bound.Contains(pt2))
					_angles.Add(_angleDegree);
			}
			_angle = 0;
		}
		/// <summary>
		/// gérer l'espace horizontale entre le texte et le point de référence.
		/// </summary>
		public void MoveAway( int space)
		{
			_space = space;
			_needUpdate = true;
		}
		/// <summary>
		/// gérer l'espace horizontale entre le texte et le point de référence
		/// de facon aléatoire.
		/// </summary>
		public void MoveAway( System.Random rnd)
		{
			// Random distance from 10 to 29 inclusive.
			_space = rnd.Next(20) + 10;
			_needUpdate = true;
		}

		/// <summary>
		/// déplace le pt d'ancrage du texte.
		/// </summary>
		public void Translate( float x, float y)
		{
			_pos.X += x;
			_pos.Y += y;
			_needUpdate = true;
		}

		/// <summary>
		/// Multiplier la position du pt d'ancrage du texte par un coef.
		/// </summary>
		public void Transform( float muX, float muY)
		{
			// Scales the anchor about the origin; for example (10, 20) with factors 2 and 0.5
			// becomes (20, 10).
			_pos.X *= muX;
			_pos.Y *= muY;
			_needUpdate = true;
		}
		/// <summary>
		/// Donner le pt d'ancrage du lien.
		/// </summary>
		public System.Drawing.Point LinkPoint
		{
			// Only current after LabelPos has run; it is not recomputed here when _needUpdate is
			// set.
			get { return _linkPt; }
		}
		/// <summary>
		/// Donner la position du pt du référence du texte
		/// </summary>
		public System.Drawing.Point PointPositionInt
		{
			// The float coordinates are truncated toward zero, not rounded.
			get { return new System.Drawing.Point( (int)_pos.X, (int)_pos.Y); }
		}

		/// <summary>
		/// Donner la position du pt du référence du texte
		/// </summary>
		public System.Drawing.PointF PointPosition
		{
			get { return _pos; }
			set { _pos = value; _needUpdate = true;}
		}

		/// <summary>
		/// Donner la position du pt en haut à gauche du texte
		/// </summary>
		public System.Drawing.Point LabelPositionInt
		{
			// Always recomputes, even if nothing has changed, and truncates the result to whole
			// pixels.
			get {System.Drawing.PointF pt = LabelPos(); return new System.Drawing.Point( (int)pt.X, (int)pt.Y); }
		}
		
		/// <summary>
		/// Donner la position du pt en haut à gauche du texte
		/// </summary>
		public System.Drawing.PointF LabelPosition
		{
			// Recomputes only when something marked the position as out of date.
			get {if (_needUpdate) return LabelPos(); else return _labelPos;}
		}

		/// <summary>
		/// Obtenir le texte.
		/// </summary>
		public string Text
		{
			get { return _text; }
			// Changing the text does not set _needUpdate; the caller has to update Size to fit the
			// new text.
			set { _text = value; }
		}

		/// <summary>
		/// Obtenir la largeur et la hauteur de l'élément.
		/// </summary>
		public System.Drawing.SizeF Size
		{
			get { return _size; }
			set { _size = value; _needUpdate = true;}
		}

		/// <summary>
		/// Obtenir largeur de l'élément.
		/// </summary>
		public float Width
		{
			get { return _size.Width; }
			set { _size.Width = value; _needUpdate = true;}
		}

		/// <summary>
		/// Obtenir hauteur de l'élément.
		/// </summary>
		public float Height
		{
			get { return _size.Height; }
			set { _size.Height = value; _needUpdate = true;}
		}

		/// <summary>
		/// distance entre le texte et le pt de référence.
		/// </summary>
		public int Space
		{
			get { return _space; }
			set { _space = value; _needUpdate = true;}
		}

		public System.Drawing.Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}
		public System.Drawing.Color SelectColor
		{
			get { return _selectColor; }
			set { _selectColor = value; }
		}
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}
	}
}
