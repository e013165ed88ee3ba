using System;
using System.Collections;
using System.Drawing;

namespace Alsavo.HotZones
{
	/// <summary>
	/// Zone sensible du plan : un rectangle et la donnée qu'il porte (le texte d'une étiquette).
	/// </summary>
	public class HotZone
	{
		private Rectangle _rectangle;
		private object _data;

		public HotZone(Rectangle rectangle, object data)
		{
			_rectangle = rectangle;
			_data = data;
		}

		public Rectangle Rectangle
		{
			get { return _rectangle; }
		}

		public object Data
		{
			get { return _data; }
		}
	}

	/// <summary>
	/// Liste des zones sensibles ; GetDataAt rend la donnée de la zone sous le point, ou null.
	/// </summary>
	public class HotZoneList
	{
		private ArrayList _zones = new ArrayList();

		public void Clear()
		{
			_zones.Clear();
		}

		public void Add(HotZone zone)
		{
			_zones.Add(zone);
		}

		public object GetDataAt(int x, int y)
		{
			// The last zone added is drawn on top, so it is searched first.
			for (int i = _zones.Count - 1; i >= 0; i--)
			{
				HotZone zone = (HotZone)_zones[i];
				if (zone.Rectangle.Contains(x, y))
					return zone.Data;
			}
			return null;
		}
	}
}
