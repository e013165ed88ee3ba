using System;
using System.Runtime.InteropServices;

namespace System
{
	/// <summary>
	/// Raw user32 clipboard calls; open, then empty, then set, then always close.
	/// </summary>
	public class WinClipboard
	{
		// Pour accéder au presse-papier
		// Méthode à appeler juste avant que vous le modifiez
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern bool OpenClipboard(
			IntPtr h);

		// Méthode que vous devez appeler juste avant que vous le modifiez
		// pour vider le presse-papier
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern bool EmptyClipboard();

		// Méthode qui permet de modifier le presse-papier (de fixer son contenu)
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern bool SetClipboardData(
			int type,
			IntPtr h);

		// Vous devez impérativement appeler cette méthode pour libérer le presse-papier
		// une fois que vous avez fini de l'utiliser
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern bool CloseClipboard();

	}
}
