/*
 * States of the audio input test: ready to record, recording, or playing back.
 */
namespace VR.Tool.WpfApp.Enums;

public enum AudioInputActionType
{
	AvailableToRecordSound = 0,
	RecordingSound = 1,
	PlayingRecordedSound = 2,
}
