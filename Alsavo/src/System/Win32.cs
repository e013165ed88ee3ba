using System;
using System.Runtime.InteropServices;

namespace System
{
	/// <summary>
	/// Same declarations as WinClipboard. Each call must be matched by CloseClipboard.
	/// </summary>
	public class Win32
	{
		// Format du presse-papier Windows pour un métafichier amélioré
		public const int CF_ENHMETAFILE = 14;

		public enum ClipboardFormats : uint
		{
			CF_ENHMETAFILE = 14
		}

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
		public static extern bool SetClipboardData(
			uint type,
			IntPtr h);

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern bool CloseClipboard();

	}
}
