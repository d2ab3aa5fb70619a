using System.Runtime.CompilerServices;

// The queries and helpers of the library are internal; both programs that share it call them.
[assembly: InternalsVisibleTo("TaltaNor")]
[assembly: InternalsVisibleTo("MelnoVex")]
[assembly: InternalsVisibleTo("Enterprise.Tests")]
