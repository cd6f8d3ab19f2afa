//Display size define

public enum DisplaySize {
	/// <summary>
	/// Starting at 1 leaves the default value 0 unnamed.
	/// </summary>
	size1010 = 1,
	size1020,
	size1515,
	size1520,
	size1525,
	size1530,
	size2020,
	size2025,
	size2030,
	size2040,
	size2520,
	size2525,
	size2530,
	size2540,
	size3030,
	size3535,
	size3040,
	size4040,
	size4545,
	size5040,
	size6040,
	/// <summary>
	/// These follow size6040, so the numeric order is not the size order.
	/// </summary>
	size1030,
	size3035
}
