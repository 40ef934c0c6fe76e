// Stand-in for the Prime31 plug-ins' namespaces, which the scripts name and use nothing from.
namespace P31.RestKit { }

namespace Prime31 { }
