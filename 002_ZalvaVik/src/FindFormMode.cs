/*
 * Picks the form's mode: Find is 0, Replace is 1.
 */
namespace ZalvaVik{
	public enum FindFormMode{
		Find,
		Replace
	}
}
