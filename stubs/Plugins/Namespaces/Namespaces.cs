// Stand-ins for namespaces that the scripts only import (UnityUtilityBelt, FastSocial, GoogleMobileAds.Api): one placeholder type each.
namespace UnityUtilityBelt { internal static class Placeholder { } }
namespace FastSocial { internal static class Placeholder { } }
namespace GoogleMobileAds.Api { internal static class Placeholder { } }
