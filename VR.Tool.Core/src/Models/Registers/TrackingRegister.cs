/*
 * Presents one tracking-type enum register as one bool per tracking system, so at most one flag
 * reads true. Setting a flag true writes that system's type, and setting it false writes None.
 * Every underlying change raises property changes for all six flags, so bound views refresh
 * together.
 */
using Selvelix.Common.Bindable;
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public class TrackingRegister : BindableBase
{
	private readonly EnumRegister<TrackingType> _register;

	public bool IsImuEnabled
	{
		get
		{
			return _register.Value == TrackingType.Imu;
		}
		set
		{
			// IMU has no fallback value, so clearing it throws NotSupportedException instead of
			// writing None.
			if (!value)
			{
				throw new NotSupportedException("Disabling IMU is not allowed since we do not know to which value to set underlying register's value!");
			}
			_register.Value = TrackingType.Imu;
		}
	}

	public bool IsPolhemusEnabled { 
		get
		{
			return _register.Value == TrackingType.Polhemus;
		}
		set
		{
			// Clearing a flag writes None even when another system is current; for example,
			// setting IsPolhemusEnabled false while Vicon is active switches Vicon off too.
			_register.Value = (value ? TrackingType.Polhemus : TrackingType.None);
		}
    }

    public bool IsOptitrackEnabled
    {
        get
        {
            return _register.Value == TrackingType.Optitrack;
        }
        set
        {
            _register.Value = (value ? TrackingType.Optitrack : TrackingType.None);
        }
    }
	    public bool IsViconEnabled
	    {
	        get
	        {
	            return _register.Value == TrackingType.Vicon;
	        }
	        set
	        {
	            _register.Value = (value ? TrackingType.Vicon : TrackingType.None);
	        }
	    }
    public bool IsLighthouseEnabled
    {
        get
        {
            return _register.Value == TrackingType.Lighthouse;
        }
        set
        {
            _register.Value = (value ? TrackingType.Lighthouse : TrackingType.None);
        }
    }

    public bool IsArtEnabled
    {
        get
        {
            return _register.Value == TrackingType.Art;
        }
        set
        {
            _register.Value = (value ? TrackingType.Art : TrackingType.None);
        }
    }

	public TrackingType Value
	{
		get
		{
			return _register.Value;
		}
		set
		{
			_register.Value = value;
		}
	}

	public EnumRegister<TrackingType> Register => _register;


	public TrackingRegister(EnumRegister<TrackingType> register)
	{
		_register = register;
		_register.ValueChanged += Register_ValueChanged;
	}

	/// <summary>
	/// The property names are passed as string literals, so renaming a flag property needs the
	/// matching string changed here.
	/// </summary>
	private void Register_ValueChanged(object sender, EventArgs e)
	{
		OnPropertyChanged("IsImuEnabled");
		OnPropertyChanged("IsLighthouseEnabled");
		OnPropertyChanged("IsPolhemusEnabled");
        OnPropertyChanged("IsOptitrackEnabled");
		OnPropertyChanged("IsViconEnabled");
		OnPropertyChanged("IsArtEnabled");
	}
}
