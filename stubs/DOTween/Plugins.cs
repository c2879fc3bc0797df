// Stand-in for DOTween: the plugin namespaces that game files import (nothing in them is used).

namespace DG.Tweening.Plugins.Options
{
    public struct ColorOptions { }
}
