/*
 * Runs a page-by-page wizard inside a WPF Frame and offers commands for app-level actions.
 * Messenger messages either advance the wizard or jump straight to a given page. Next finds where
 * the wizard stands by comparing the Frame's current content with the page instances stored in
 * fields, so every navigation here must store the page it creates. NavFrame must be assigned
 * before ResetWizard, Next or any navigate message runs.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Gatekeeper.Core;
using Gatekeeper.Messages;
using Gatekeeper.Views;
using Gatekeeper.Views.Wizard;
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Views = Gatekeeper.Views;

namespace Gatekeeper.ViewModels;

public partial class MainWindowViewModel : ObservableObject,
    IRecipient<NextPageMessage>, IRecipient<NavigateToPageMessage>
{
    private readonly ILogger? _log = App.LogFactory?.CreateLogger<MainWindowViewModel>();

    public Frame? NavFrame { get; set; }
    public string ApplicationVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

    /// <summary>
    /// These fields hold the latest instance of each page so that Next can match the current page
    /// by reference.
    /// </summary>
    WelcomePage? _welcomePage;
    ChooseBuildingPage? _chooseBuildingPage;
    NewBuildingPage? _newBuildingPage;
    FileUploadPage? _fileUploadPage;
    DonePage? _donePage;
    ImportDblPage? _importDblPage;
    ImportEjbPage? _importEjbPage;
    ImportMwfPage? _importMwfPage;

    public MainWindowViewModel()
    {
        // Subscribes both Receive methods to the default messenger, which holds this instance only
        // weakly.
        WeakReferenceMessenger.Default.RegisterAll(this);
    }

    public void ResetWizard() => NavFrame!.Navigate(_welcomePage = new WelcomePage());

    public void Next()
    {
        // A page held in no field, such as NewBuildingPage, falls through every branch, so Next
        // does nothing.
        var current = NavFrame!.Content as Page;

        // Most steps build a fresh page, but the done page is built once and reused, and leaving
        // it re-shows the stored welcome instance.
        if (current == _welcomePage)
            NavFrame.Navigate(_chooseBuildingPage = new ChooseBuildingPage());
        else if (current == _chooseBuildingPage)
            NavFrame.Navigate(_fileUploadPage = new FileUploadPage());
        else if (current == _fileUploadPage)
            NavFrame.Navigate(_donePage ??= new DonePage());
        else if (current == _donePage)
            NavFrame.Navigate(_welcomePage);
        else if (current == _importDblPage || current == _importEjbPage || current == _importMwfPage)
            NavFrame.Navigate(_fileUploadPage = new FileUploadPage());
    }

    public void Receive(NextPageMessage message)
    {
        Next();
    }

    public void Receive(NavigateToPageMessage message)
    {
        // Only these six page types are routed; any other type throws.
        if (message.PageType == typeof(NewBuildingPage))
            NavFrame!.Navigate(_newBuildingPage = new NewBuildingPage());
        else if (message.PageType == typeof(ImportDblPage))
            NavFrame!.Navigate(_importDblPage = new ImportDblPage());
        else if (message.PageType == typeof(ImportEjbPage))
            NavFrame!.Navigate(_importEjbPage = new ImportEjbPage());
        else if (message.PageType == typeof(ImportMwfPage))
            NavFrame!.Navigate(_importMwfPage = new ImportMwfPage());
        else if (message.PageType == typeof(FileUploadPage))
            NavFrame!.Navigate(_fileUploadPage = new FileUploadPage());
        else if (message.PageType == typeof(ChooseBuildingPage))
            NavFrame!.Navigate(_chooseBuildingPage = new ChooseBuildingPage());
        else
            throw new Exception("Unknown navigation page, please make sure it is set!");
    }

    // ---- Commands ----
    [RelayCommand]
    private void ShowDongles() => DongleLauncher.Launch();

    /// <summary>
    /// Relies on App.CurrentMainWindow being assigned before the command runs.
    /// </summary>
    [RelayCommand]
    private void ShowMainWindow() => App.CurrentMainWindow!.Show();

    [RelayCommand]
    private void Exit()
    {
        // The flag is set before Shutdown so that it already reads true while shutdown proceeds.
        App.IsExiting = true;
        Application.Current.Shutdown();
    }

    [RelayCommand]
    private void OpenCdtProjectRenamer() => new Views.CdtProjectRenamer().Show();
}
