using System.Collections.Generic;

namespace PELDALIA.Common.Modules
{
	/// <summary>
	/// A module seen in configuration mode: the modules linked to it directly or through hubs.
	/// </summary>
	public interface IConfigModule : IModule
	{
		List<IModule> VirtualInputs { get; }
		List<IModule> DirectInputs { get; }
		List<IModule> VirtualOutputs { get; }
		List<IModule> DirectOutputs { get; }
	}
}
