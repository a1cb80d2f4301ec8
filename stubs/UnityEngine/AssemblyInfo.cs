// Lets the plug-in stand-ins (stubs/Plugins) hook into the engine stand-in's asset loading.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Plugins")]
