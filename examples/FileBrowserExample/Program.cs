using System;
using System.IO;
using System.Windows.Forms;

namespace FileBrowserExample
{
	static class Program
	{
		/// <summary>
		/// FileBrowserExample.exe [folder]: browses this machine's folders, opened on the folder
		/// given (default: the current folder).
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new FileBrowserForm(args.Length > 0 ? args[0] : Environment.CurrentDirectory));
		}
	}
}
