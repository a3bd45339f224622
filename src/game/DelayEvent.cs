namespace game {

using java.io;
using bririlin.unity.util;

// a queued timed event
public class DelayEvent {

	public int eventId_;
	public int time_;

	public DelayEvent() {
	}

	public void Serialize(OutputStream os) {
		StreamUtil.WriteInt(os, eventId_);
		StreamUtil.WriteInt(os, time_);
	}

	public void Deserialize(InputStream _is) {
		eventId_ = StreamUtil.ReadInt(_is);
		time_ = StreamUtil.ReadInt(_is);
	}
}

}
