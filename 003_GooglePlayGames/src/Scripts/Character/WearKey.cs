
/*
 * Immutable pair of gender and class used as the dictionary key for starting wear. Equals and
 * GetHashCode compare both fields by value.
 */
namespace Scripts.Character
{
	public class WearKey
	{
		private readonly EGender _gender;

		private readonly ERPGClass _rpgClass;

		public WearKey(EGender gender, ERPGClass rpgClass)
		{
			this._gender = gender;
			this._rpgClass = rpgClass;
		}

		private bool Equals(WearKey other)
		{
			return this._gender == other._gender && this._rpgClass == other._rpgClass;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return this.Equals((WearKey)obj);
		}

		public override int GetHashCode()
		{
			// The gender byte is multiplied by 397 and then XORed with the class byte; for
			// example, gender 1 and class 2 give 397 ^ 2 = 399.
			return (byte)this._gender * 397 ^ (byte)this._rpgClass;
		}

		public EGender Gender
		{
			get
			{
				return this._gender;
			}
		}

		public ERPGClass RpgClass
		{
			get
			{
				return this._rpgClass;
			}
		}
	}
}
