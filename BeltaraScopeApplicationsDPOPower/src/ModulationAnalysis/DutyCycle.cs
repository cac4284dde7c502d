namespace Beltara.Scope.Applications.DPOPower.ModulationAnalysis {
	/// <summary>
	/// Defines the <see cref="DutyCycle" />.
	/// </summary>
	internal enum DutyCycle {
		/// <summary>
		/// Duty cycle polarity.
		/// </summary>
		positive,
		negative
	}
}
