// Stands in for DOTween (DG.Tweening) and the LZMA SDK (SevenZip.Compression.LZMA): the scripts import these
// namespaces but use nothing from them, so they only need to exist.
namespace DG.Tweening { internal static class NamespaceMarker { } }
namespace SevenZip.Compression.LZMA { internal static class NamespaceMarker { } }
