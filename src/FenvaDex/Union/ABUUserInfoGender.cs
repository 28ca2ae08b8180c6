/*
 * Declares two gender values with default underlying numbers, female as 0 and male as 1.
 */
namespace FenvaDex.Union
{
	public enum ABUUserInfoGender
	{
		ABUUserInfoGenderFemale,
		ABUUserInfoGenderMale
	}
}
