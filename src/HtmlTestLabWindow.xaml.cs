using System;
using System.IO;
using System.Windows;
namespace MorseConfiguratorGUI;

public partial class HtmlTestLabWindow : Window
{
    public HtmlTestLabWindow()
    {
        InitializeComponent();
        Loaded += HtmlTestLabWindow_Loaded;
    }

    private async void HtmlTestLabWindow_Loaded(object sender, RoutedEventArgs e)
    {
        // Initialize WebView2
        await Web.EnsureCoreWebView2Async();

        // Enable dev tools
        Web.CoreWebView2.Settings.AreDevToolsEnabled = true;

        // Greet the page once it has loaded
        Web.NavigationCompleted += (s, args) =>
            Web.CoreWebView2.PostWebMessageAsString("HELLO_FROM_WPF");

        // The page is loaded from the application's own directory.
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CommandKeyLab.html");
        // Set only after the handler is attached, so the first navigation also gets the greeting.
        Web.Source = new Uri(path);
    }

    // Sends a Morse input and its state to the page
    public void SendMorseEvent(string input, string state)
    {
        // CoreWebView2 stays null until the Loaded handler's initialization finishes, so events
        // sent earlier are dropped silently.
        if (Web.CoreWebView2 == null)
            return;

        // Compose a tiny JSON string manually
        string json = $"{{\"type\":\"MORSE\",\"input\":\"{input}\",\"state\":\"{state}\"}}";

        // This is the direct “inject” C# -> JS
        Web.CoreWebView2.PostWebMessageAsString(json);
    }

    // Sends a raw paddle press/release to the page
    public void SendPaddleEvent(string which, string state)
    {
        if (Web.CoreWebView2 == null)
            return;

        string json = $"{{\"type\":\"PADDLE\",\"which\":\"{which}\",\"state\":\"{state}\"}}";
        // Sent as a plain string, so the page must parse the JSON text itself.
        Web.CoreWebView2.PostWebMessageAsString(json);
    }
}
