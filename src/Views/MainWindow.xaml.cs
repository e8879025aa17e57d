/*
 * Hosts the wizard, giving the view model its frame; closing hides the window and resets the
 * wizard unless the app is exiting.
 */
using Gatekeeper.ViewModels;
using SourceChord.FluentWPF;
using System.ComponentModel;
using System.Windows;
using ModernWpf.Controls;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace Gatekeeper.Views
{
	public partial class MainWindow : AcrylicWindow
	{
		public MainWindowViewModel ViewModel => (MainWindowViewModel)DataContext;

		public MainWindow()
		{
			InitializeComponent();
			// WizardFrame is assigned by InitializeComponent, so this must follow it.
			ViewModel.NavFrame = WizardFrame;
			ViewModel.ResetWizard();
		}

		private void AcrylicWindow_Closing(object sender, CancelEventArgs e)
		{
			if (!App.IsExiting)
			{
				// Cancelling keeps the window alive, so a tray double-click can show it again.
				e.Cancel = true;
				ViewModel.ResetWizard();
				Hide();
			}
		}

		private void TaskbarIcon_TrayMouseDoubleClick(object sender, RoutedEventArgs e) => Show();
	}
}
