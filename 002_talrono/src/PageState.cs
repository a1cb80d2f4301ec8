/// <summary>
/// Internal page modes with implicit codes 0 to 2; pageContent is the default.
/// </summary>
enum PageState
    {
        pageContent, game, window
    }
