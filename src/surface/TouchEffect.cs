/*
 * Short-lived touch feedback effects. Each instance records a start time, a position and a payload
 * chosen by id_, and it expires 400 ms after Init. While it lives it paints a fading, growing copy
 * of an image, sprite, character or button, depending on id_. Init stamps time_ and
 * lastFrameTime_. Frame, called each tick by TouchEffectManager, moves the position by velocity
 * and acceleration and reports expiry. Draw recomputes the elapsed 50 ms steps and turns them into
 * alpha and extra size. Draw casts arg_ per id to an object[], Player or int[], so its type must
 * match the id given to Init.
 */
using game;
using main;
using game_baseball;
using bririlin.unity.ui;
using bririlin.unity.surface;

namespace surface {
    public class TouchEffect{

        /// <summary>
        /// Kind ids stored in id_, which Draw branches on; the ID_BUILDTAB and ID_MAPCHIP branches
        /// draw nothing.
        /// </summary>
        public const int ID_BUTTON	=0;	//ボタン
        public const int ID_BUILDTAB =1;	//建設タブ
        public const int ID_HUMAN	=2;	//配置中の人物
        public const int ID_MAPCHIP	=3;	//建設可能、不可能が分かるマップチップ
        public const int ID_BTMBAR =4; //下メッセージバー
        public const int ID_MATCH_INFO =5;  //試合画面でエフェクト

        public const int ID_IMG_TOUCH = 6;
        public const int ID_IMG_TOUCH2 = 7;
        public const int ID_BUILD_SELECTMARK = 8;
        
        /// <summary>
        /// Slot positions in the int[] passed as arg_ for ID_IMG_TOUCH and ID_IMG_TOUCH2, with
        /// IMGTOUCHIDX_MAX as the length that holds every slot. ID_IMG_TOUCH reads slots 0 to 7,
        /// while ID_IMG_TOUCH2 reads DX, DY, SW, SH and SELECTSTRID.
        /// </summary>
        public const int IMGTOUCHIDX_DX			= 0;
        public const int IMGTOUCHIDX_DY			= 1;
        public const int IMGTOUCHIDX_RESOURCEID	= 2;
        public const int IMGTOUCHIDX_IMGID		= 3;
        public const int IMGTOUCHIDX_SEBID		= 4;
        public const int IMGTOUCHIDX_SEBF		= 5;
        public const int IMGTOUCHIDX_FADESPEED  = 6;
        public const int IMGTOUCHIDX_SCALE      = 7;
        public const int IMGTOUCHIDX_SW			= 8;
        public const int IMGTOUCHIDX_SH			= 9;
        public const int IMGTOUCHIDX_SELECTSTRID= 10;
        public const int IMGTOUCHIDX_MAX		= 11;

        /// <summary>
        /// Values for the IMGTOUCHIDX_RESOURCEID slot, choosing which AppData resource set an
        /// ID_IMG_TOUCH effect draws from.
        /// </summary>
        public const int IMGTOUCHRESOURCEID_BASEBALL		= 0;
        public const int IMGTOUCHRESOURCEID_BASEBALLCOM		= 1;
        public const int IMGTOUCHRESOURCEID_BASEBALL_DIGEST	= 2;

        public SurfaceBase surface_;
        public float x_;
        public float y_;
        /// <summary>
        /// Velocity and acceleration are per second, because Frame scales them by the elapsed time
        /// in seconds. Init zeroes them, so callers must set them after Init.
        /// </summary>
        public float vx_;
        public float vy_;
        public float ax_;
        public float ay_;
        /// <summary>
        /// Init time in milliseconds; the elapsed time since then, counted in 50 ms steps, drives
        /// both expiry and the fade in Draw.
        /// </summary>
        public long time_;
        /// <summary>
        /// Key of the TouchComponent given to Init, or 0 without one. The manager matches on it to
        /// remove the effects of a component.
        /// </summary>
        public long key_;
        public int id_;
        public object arg_;
        /// <summary>
        /// Time of the previous Frame, so each Frame integrates only the time since the last one.
        /// </summary>
        internal long lastFrameTime_;

        /// <summary>
        /// Scratch buffer reused by the ID_HUMAN branch for the player's draw point.
        /// </summary>
        private int[] drawPos_=new int[2];

        public TouchEffect() {
        }

        public void Init(SurfaceBase surface,int id,float x,float y,TouchComponent component) {
            Init(surface, id, x, y, component,null);
        }

        /// <summary>
        /// Resets every field except drawPos_, so a pooled instance reused by the manager carries
        /// no stale velocity, key or payload.
        /// </summary>
        public void Init(SurfaceBase surface, int id, float x, float y, TouchComponent component,object arg) {
            surface_ = surface;
            id_ = id;
            x_ = x;
            y_ = y;
            time_ =lastFrameTime_= java.lang.JSystem.CurrentTimeMillis();
            arg_ = arg;
            key_ = 0;
            if (component != null) {
                key_ = component.GetKey();
            }
            vx_ = vy_ = 0;
            ax_ = ay_ = 0;
        }

        /// <summary>
        /// Returns true once the effect should be removed. The cast applies before the division, so
        /// elapsed milliseconds are integer-divided by 50: 399 ms gives 7 and keeps the effect,
        /// while 400 ms gives 8 and ends it.
        /// </summary>
        public bool Frame() {
            int limit = 8;
            int time = (int)(java.lang.JSystem.CurrentTimeMillis() - time_) / 50;
            if (time >= limit) {
                return true;
            }
            double prevVx = vx_;
            double prevVy = vy_;
            // Explicit Euler step: the position moves with the velocity from before this step's
            // acceleration is applied.
            double dt = (java.lang.JSystem.CurrentTimeMillis() - lastFrameTime_) / 1000.0;
            x_ += (float)(vx_ * dt);
            y_ += (float)(vy_ * dt);
            vx_ += (float)(ax_ * dt);
            vy_ += (float)(ay_ * dt);
            // A velocity whose sign flips, or that climbs from negative to zero, is clamped to 0,
            // so acceleration can brake motion but never reverse it. Example: vx_ 100, ax_ -400
            // and dt 0.3 give x_ += 30 and vx_ = -20, which becomes 0. From rest, a positive
            // acceleration still starts motion, but a negative one is cancelled.
            if ((prevVx >= 0 && vx_ < 0) || (vx_ >= 0 && prevVx < 0)) {
                vx_ = 0;
            }
            if ((prevVy >= 0 && vy_ < 0) || (vy_ >= 0 && prevVy < 0)) {
                vy_ = 0;
            }
            lastFrameTime_ = java.lang.JSystem.CurrentTimeMillis();
            return false;
        }

        /// <summary>
        /// Paints the effect for its id_. Each drawing branch derives time the same way as Frame
        /// and turns it into a falling alpha, returning once alpha reaches 0. It then draws in
        /// render mode 1 with alpha and 255 - alpha and switches back to mode 0, 255, 0. Sizes are
        /// surface units multiplied by ratio, the surface scale percentage over 100.
        /// </summary>
        public void Draw(Graphics g) {
            float ratio = surface_.GetScaleRatio() / 100f;
            int time =(int)(java.lang.JSystem.CurrentTimeMillis() - time_) / 50;
            if (this.id_ == ID_BUTTON) {
                // arg_ is object[] {Image, float[]}. data[0] and data[1] are the unscaled width
                // and height, and data[2] to data[5] are the source rectangle, rounded to the
                // nearest int.
                object[] args = (object[])this.arg_;
                Image img = (Image)args[0];
                float[] data = (float[])args[1];
                int alpha = 160 - 18 * time;
                if (alpha <= 0) {
                    return;
                }
                // The image grows by 2.5 units per step and shifts left and up by half that, so it
                // swells evenly around its first rectangle: at step 4 with ratio 1, dw is 10 and x
                // moves 5 left. Alpha starts at 160 and loses 18 per step.
                float dw = 2.5f * time * ratio;
                float dh = 2.5f * time * ratio;
                float x =surface_.GetX() + this.x_ * ratio - dw / 2;
                float y =surface_.GetY() + this.y_ * ratio - dh / 2;

                float fw = data[0]*ratio;
                float fh = data[1]*ratio;
                g.SetRenderMode(1, alpha, 255 - alpha);
                g.DrawScaledImage(img, x, y, fw + dw, fh + dh, (int)(data[2] + 0.5f), (int)(data[3] + 0.5f), (int)(data[4] + 0.5f), (int)(data[5] + 0.5f));
                g.SetRenderMode(0, 255, 0);
            } else if (this.id_ == ID_BUILDTAB) {

            } else if (this.id_ == ID_HUMAN) {
                AppData ad = AppData.GetInstance();
                // arg_ is the Player to echo, and nothing is drawn without one. Its paramI_[19]
                // and paramI_[20] give the point where the copy is drawn and around which it is
                // enlarged.
                Player player = (Player)this.arg_;
                if (player == null) {
                    return;
                }

                drawPos_[0] = player.paramI_[19];
                drawPos_[1] = player.paramI_[20];

                int alpha = 128 - 15 * time;
                if (alpha <= 0) {
                    return;
                }

                int y = -10;

                int viewY = 0;
                {
                    viewY = game.UserData.GetInstance().IsMatchForm() ? form.BaseballMatchForm.VIEW_Y : 0;
                }
                Matrix old = g.GetMatrix(null);
                int formScale = game.UserData.GetInstance().IsMatchForm() ? ad.frmBaseballMatch_.scale_ : ad.frmBaseball_.scale_;
                bool isLinearFilter = g.IsLinearFilter();
                try {
                    // The character copy starts at twice its size and grows by 0.3 per step (3.2
                    // at step 4), while alpha falls from 128 by 15 per step.
                    float scaleUp = 2 + time * 0.3f;
                    
                    float formScaleRatio = formScale / 100.0f;

                    // Transforms apply in this order: surface scale, move to the surface origin,
                    // then enlarge around the player's point offset by -10 in y. Next comes the
                    // form's zoom around the surface origin, then a vertical shift of viewY times
                    // (1 - zoom). viewY is VIEW_Y on the match form and 0 elsewhere, and the zoom
                    // comes from whichever of the two forms is active.
                    Matrix matrix = new Matrix();
			        matrix.PostScale(ratio, ratio, 0, 0);
                    matrix.PostTranslate(surface_.GetX(), surface_.GetY());

                    matrix.PostScale(scaleUp, scaleUp, surface_.GetX() + (int)(drawPos_[0] * ratio), surface_.GetY() + (int)((drawPos_[1] + y) * ratio));

                        matrix.PostScale(formScaleRatio, formScaleRatio, surface_.GetX(), surface_.GetY());
                        matrix.PostTranslate(0, viewY * (1f - formScaleRatio)* ratio);

                   
                    g.SetMatrix(matrix);

                    g.SetRenderMode(1, alpha, 255 - alpha);
                    g.LinearFilter(true);

                    // paramI_[10] is saved before the OnFlag calls and written back after drawing,
                    // so the value passed to Draw_subWindow applies only to this copy.
                    // FLAG_BODYIMG_TYPE_SEIFUKU is added only when the player data's paramI_[26]
                    // is 0.
                    int savedFlags = player.paramI_[10];
                    if (player.GetPlayerData().paramI_[26] == 0) {
                        player.OnFlag(Player.FLAG_BODYIMG_TYPE_SEIFUKU);
                    }
                    player.OnFlag(Player.FLAG_DISP_CHARAONLY);
                    Player.Set_passerParam(player.schoolParamI_[16], player.schoolParamI_[17]);
                    Player.Draw_subWindow(g, drawPos_[0], drawPos_[1], player.GetCharaAnimeData(), player.GetCharaAnimeFrame(), player.GetPlayerData(), player.paramI_[10]);
                    player.paramI_[10] = savedFlags;
                    g.SetRenderMode(0, 255, 0);
                } finally {
                    g.LinearFilter(isLinearFilter);
                    g.SetMatrix(old);
                }
            
            }else if (this.id_ == ID_MAPCHIP) {

            } else if (this.id_ == ID_MATCH_INFO) {
                AppData ad =AppData.GetInstance();
                // info[0] packs type * 10 + message, so 31 gives type 3 and message 1. Alpha
                // starts at 180 and loses 20 per step, and the images grow by 3 units per step.
                int[] info = (int[])arg_;
                int type = info[0] / 10;
                int message = info[0] % 10;

                int alpha = 180 - 20 * time;
                if (alpha <= 0) {
                    return;
                }

                if(type == game_baseball.GameManager.MATCHINFO_TYPE_CHANGEMODE || type == game_baseball.GameManager.MATCHINFO_TYPE_PLAYERINFO || type == game_baseball.GameManager.MATCHINFO_TYPE_FASTMODE)
                {

                    // For these three types the background is img[11] when message is 0 and
                    // img[12] otherwise. On top of it, frame type of sprite set 6 is cut from
                    // img[13] and drawn offset by 4 units on each axis.
                    Image img = ad.resBaseball_.img[11 + (message == 0 ? 0 : 1)];
                    int[] sebData = ad.resBaseball_.seb[6].GetSprite(type,0);

                    float dw = 3 * time * ratio;
                    float dh = 3 * time * ratio;
                    float x = surface_.GetX() + this.x_ * ratio - dw / 2;
                    float y = surface_.GetY() + this.y_ * ratio - dh / 2;

                    float fw = img.GetWidth() * ratio;
                    float fh = img.GetHeight() * ratio;
                    g.SetRenderMode(1, alpha, 255 - alpha);
                    g.DrawScaledImage(img, x, y, fw + dw, fh + dh, 0, 0, img.GetWidth(), img.GetHeight());
                    g.SetRenderMode(0, 255, 0);

                    x = surface_.GetX() + (this.x_+4) * ratio - dw / 2;
                    y = surface_.GetY() + (this.y_+4) * ratio - dh / 2;

                    fw = sebData[4] * ratio;
                    fh = sebData[5] * ratio;
                    g.SetRenderMode(1, alpha, 255 - alpha);
                    g.DrawScaledImage(ad.resBaseball_.img[13], x, y, fw + dw, fh + dh, sebData[2], sebData[3], sebData[4], sebData[5]);
                    g.SetRenderMode(0, 255, 0);
                }else
                {
                    // Other types show a single whole image: digest image 8 + message for a scene
                    // move, or baseball image 33 for the menu. Any other type draws nothing.
                    if (type == game_baseball.GameManager.MATCHINFO_TYPE_MOVESCENE_MATCH) {
                        Image img = ad.resBaseballDigest_.img[8 + message];

                        float dw = 3 * time * ratio;
                        float dh = 3 * time * ratio;
                        float x = surface_.GetX() + this.x_ * ratio - dw / 2;
                        float y = surface_.GetY() + this.y_ * ratio - dh / 2;

                        float fw = img.GetWidth() * ratio;
                        float fh = img.GetHeight() * ratio;
                        g.SetRenderMode(1, alpha, 255 - alpha);
                        g.DrawScaledImage(img, x, y, fw + dw, fh + dh, 0, 0, img.GetWidth(), img.GetHeight());
                        g.SetRenderMode(0, 255, 0);
                    }else if (type == game_baseball.GameManager.MATCHINFO_TYPE_MENU_FROM_MATCH) {
                        Image img = ad.resBaseball_.img[33];

                        float dw = 3 * time * ratio;
                        float dh = 3 * time * ratio;
                        float x = surface_.GetX() + this.x_ * ratio - dw / 2;
                        float y = surface_.GetY() + this.y_ * ratio - dh / 2;

                        float fw = img.GetWidth() * ratio;
                        float fh = img.GetHeight() * ratio;
                        g.SetRenderMode(1, alpha, 255 - alpha);
                        g.DrawScaledImage(img, x, y, fw + dw, fh + dh, 0, 0, img.GetWidth(), img.GetHeight());
                        g.SetRenderMode(0, 255, 0);
                    }
                }

            } else if (id_ == ID_IMG_TOUCH) {
                AppData ad = AppData.GetInstance();
                // arg_ is an int[] laid out by the IMGTOUCHIDX_* slots, and its DX and DY give the
                // position instead of x_ and y_. A -1 in the fade or scale slot selects 20 or 3.
                int[] arg = (int[])arg_;
                int x = arg[IMGTOUCHIDX_DX];
                int y = arg[IMGTOUCHIDX_DY];
                int resId = arg[IMGTOUCHIDX_RESOURCEID];
                int imgId = arg[IMGTOUCHIDX_IMGID];
                int sebid = arg[IMGTOUCHIDX_SEBID];
                int sebf = arg[IMGTOUCHIDX_SEBF];
                int fadeSpeed = arg[IMGTOUCHIDX_FADESPEED] == -1 ? 20 : arg[IMGTOUCHIDX_FADESPEED];
                int scale = arg[IMGTOUCHIDX_SCALE] == -1 ? 3 : arg[IMGTOUCHIDX_SCALE];

                ResourceManager res = null;
                if (resId == IMGTOUCHRESOURCEID_BASEBALL) {
                    res = ad.resBaseball_;
                } else if (resId == IMGTOUCHRESOURCEID_BASEBALLCOM) {
                    res = ad.resBaseballCom_;
                } else if (resId == IMGTOUCHRESOURCEID_BASEBALL_DIGEST) {
                    res = ad.resBaseballDigest_;
                }

                // With the default fade of 20, alpha is 100 at step 4 and 40 at step 7. A fade
                // speed of 0 keeps alpha at 180 until the effect expires.
                int alpha = 180 - fadeSpeed * time;
                if (alpha <= 0) {
                    return;
                }


                // sebid -1 draws the whole of img[imgId], growing by scale per step. Otherwise
                // frame sebf of sprite set sebid is cut from that same image, offset by the
                // sprite's entries 6 and 7, and grows by a fixed 3 whatever the scale slot holds.
                if (sebid == -1) {
                    Image img = res.img[imgId];
                    float dw = scale * time * ratio;
                    float dh = scale * time * ratio;
                    float _x = surface_.GetX() + x * ratio - dw / 2;
                    float _y = surface_.GetY() + y * ratio - dh / 2;

                    float fw = img.GetWidth() * ratio;
                    float fh = img.GetHeight() * ratio;
                    g.SetRenderMode(1, alpha, 255 - alpha);
                    g.DrawScaledImage(img, _x, _y, fw + dw, fh + dh, 0, 0, img.GetWidth(), img.GetHeight());
                    g.SetRenderMode(0, 255, 0);
                } else {
                    int[] sebData = res.seb[sebid].GetSprite(sebf, 0);
                    float dw = 3 * time * ratio;
                    float dh = 3 * time * ratio;
                    float _x = surface_.GetX() + (x + sebData[6]) * ratio - dw / 2;
                    float _y = surface_.GetY() + (y + sebData[7]) * ratio - dh / 2;

                    float fw = sebData[4] * ratio;
                    float fh = sebData[5] * ratio;
                    g.SetRenderMode(1, alpha, 255 - alpha);
                    g.DrawScaledImage(res.img[imgId], _x, _y, fw + dw, fh + dh, sebData[2], sebData[3], sebData[4], sebData[5]);
                    g.SetRenderMode(0, 255, 0);

                }


            } else if (id_ == ID_IMG_TOUCH2) {
                GameView view = GameView.GetInstance();
                AppData ad = AppData.GetInstance();
                int[] arg = (int[])arg_;

                // Unlike the other kinds, this position is not offset by the surface origin.
                float x = arg[IMGTOUCHIDX_DX] * ratio;
                float y = arg[IMGTOUCHIDX_DY] * ratio;
                int w = arg[IMGTOUCHIDX_SW];
                int h = arg[IMGTOUCHIDX_SH];
                int selectStrId = arg[IMGTOUCHIDX_SELECTSTRID];


                // scaleUp starts at ratio and adds 0.2 per step, and x and y move back by half the
                // extra width and height so the button grows around its centre. Example: ratio 1,
                // step 3 and w 100 give scaleUp 1.6, moving x 30 units left. Alpha falls by 30 per
                // step, so this kind is invisible from step 6 even though the effect lives until
                // step 8.
                float scaleUp = ratio + time * 0.2f;
                x = x +- (scaleUp - ratio) * w / 2;
                y = y +- (scaleUp - ratio) * h / 2;

                int alpha = 180 - 30 * time;
                if (alpha <= 0) {
                    return;
                }

                // The scaling matrix is pushed only around this draw and popped afterwards, and
                // the same scaleUp is also passed to Draw_selectButton_scale.
                Matrix matrix = new Matrix();
                matrix.PostScale(scaleUp, scaleUp, 0, 0);
                matrix.PostTranslate(0, 0);

                g.PushMatrix(matrix);

                g.SetRenderMode(1, alpha, 255 - alpha);
                game.UserData.Draw_selectButton_scale(g, (int)x, (int)y, w, form.SubForm.SELECT_STR_DATA[selectStrId], true, scaleUp);
                g.SetRenderMode(0, 255, 0);

                g.PopMatrix();
            } else if (id_ == ID_BUILD_SELECTMARK) {
                object[] obj = (object[])this.arg_;

                int alpha = 160 - 18 * time;
                if (alpha <= 0) {
                    return;
                }
                AppData app = AppData.GetInstance();
                UserData data = UserData.GetInstance();
                // The mark follows the baseball form's zoom as well as the surface scale, and x_,
                // y_ mark its centre. The 34-unit square cut at (68, 0) of resCom_ image 0 is
                // shifted back by half its size. With zoom 100, ratio 1 and step 2, dw is 5 and
                // the left edge sits at surface x + x_ - 19.5.
                float scaleRatio = app.frmBaseball_.scale_ * ratio / 100f;
                float dw = 2.5f * time * scaleRatio;
                float dh = 2.5f * time * scaleRatio;
                float fw = 34 * scaleRatio;
                float fh = 34 * scaleRatio;
                float x = surface_.GetX() + this.x_ * scaleRatio - dw / 2 - fw/2;
                float y = surface_.GetY() + this.y_ * scaleRatio - dh / 2 - fh/2;
                
                
                g.SetRenderMode(1, alpha, 255 - alpha);
                g.DrawScaledImage(app.resCom_.img[0], x, y, fw + dw, fh + dh, 68, 0, 34, 34);
                g.SetRenderMode(0, 255, 0);
            }
        }
    }
}
