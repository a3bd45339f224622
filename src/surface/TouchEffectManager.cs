/*
 * Holds the program's live touch effects in one lazily created instance, advancing, drawing and
 * removing them each tick. AddEffect takes an instance from a private pool of every effect it has
 * created, reuses the first one not currently live, reinitialises it and appends it to the live
 * list. Frame drops effects whose own Frame reports expiry. The pool only grows, up to the most
 * pooled effects live at once, and a reference returned by AddEffect may be reinitialised for
 * another effect once it leaves the live list.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using common = bririlin.common;

namespace surface {
    public class TouchEffectManager {
        internal static TouchEffectManager instance_;
        /// <summary>
        /// Effects currently updated and drawn, in draw order.
        /// </summary>
        public FastVector<TouchEffect> effects = new FastVector<TouchEffect>();
        /// <summary>
        /// Every instance AddEffect has created; nothing here removes from it, so instances are
        /// recycled rather than reallocated.
        /// </summary>
        private FastVector<TouchEffect> effectsBuffer_ = new FastVector<TouchEffect>();

        private TouchEffectManager() {
        }

        public static TouchEffectManager GetInstance() {
            if (instance_ != null) {
                return instance_;
            }
            instance_ = new TouchEffectManager();
            return instance_;
        }

        //インスタンスを追加
        public void Add(TouchEffect effect) {
            this.effects.Add(effect);
        }

        //フレーム処理
        public void Frame() {
            // Walks backward so that removing index i does not shift the elements still to be
            // visited.
            for (int i = this.effects.Size() - 1; i >= 0; i--) {
                bool del = this.effects.ElementAt(i).Frame();
                if (del) {
                    this.effects.RemoveElementAt(i);
                }
            }
        }

        //描画
        public void Draw(Graphics g) {
            // Each draw is wrapped on its own, so a failing effect is skipped and the rest still
            // draw; the exception is logged only when Config.PRINT is set.
            for (int i = 0; i < this.effects.Size(); i++) {
                try {
                    this.effects.ElementAt(i).Draw(g);
                } catch (Exception e) {
                    if (common.cfg.Config.PRINT) {
                        Log.Info(e);
                    }
                }
            }
        }

        //全てのエフェクトをクリア
        public void Clear() {
            for (int i = this.effects.Size() - 1; i >= 0; i--) {
                RemoveEffect(i);
            }
            this.effects.RemoveAllElementsKeep();
        }

        public void RemoveEffect(TouchEffect effect) {
            this.effects.RemoveElement(effect);
        }

        public void RemoveEffect(int index) {
            this.effects.RemoveElementAt(index);
        }

        public void RemoveSurface(SurfaceBase surface) {
            for (int i = this.effects.Size() - 1; i >= 0; i--) {
                if (effects.ElementAt(i).surface_ == surface) {
                    RemoveEffect(i);
                }
            }
        }

        public void RemoveId(int id) {
            for (int i = this.effects.Size() - 1; i >= 0; i--) {
                if (effects.ElementAt(i).id_ == id) {
                    RemoveEffect(i);
                }
            }
        }

        /// <summary>
        /// Matches on the component id decoded from key_ by TouchComponent.GetId, so it removes
        /// effects of any component on the surface with that id. RemoveComponentKey, by contrast,
        /// needs the exact key.
        /// </summary>
        public void RemoveComponentId(SurfaceBase surface, int componentId) {
            for (int i = this.effects.Size() - 1; i >= 0; i--) {
                TouchEffect te = effects.ElementAt(i);
                if (te.surface_ == surface
                    && TouchComponent.GetId(te.key_) == componentId) {
                    RemoveEffect(i);
                }
            }
        }

        public void RemoveComponentKey(SurfaceBase surface, long componentKey) {
            for (int i = this.effects.Size() - 1; i >= 0; i--) {
                TouchEffect te = effects.ElementAt(i);
                if (te.surface_ == surface
                    && te.key_ == componentKey) {
                    RemoveEffect(i);
                }
            }
        }

        public TouchEffect AddEffect(SurfaceBase surface, int id, float x, float y, TouchComponent component) {
            return AddEffect(surface, id, x, y, component, null);
        }

        public TouchEffect AddEffect(SurfaceBase surface, int id, float x, float y, TouchComponent component, object arg) {
            TouchEffect effect = null;
            // Linear search for a pooled instance that is not live. Contains is itself a scan, so
            // the cost grows with pool size times live count.
            for (int i = 0; i < this.effectsBuffer_.Size(); i++) {
                TouchEffect buffered = effectsBuffer_.ElementAt(i);
                if (effects.Contains(buffered)) {
                    continue;
                }
                effect = buffered;
                break;
            }

            // When no free instance exists, create one and keep it in the pool for later reuse.
            if (effect == null) {
                this.effectsBuffer_.Add(effect=new TouchEffect());
            }
            effect.Init(surface, id, x, y, component, arg);
            Add(effect);
            return effect;
        }
    }
}
